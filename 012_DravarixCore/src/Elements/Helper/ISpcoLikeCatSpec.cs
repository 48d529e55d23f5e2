/*
 * Gives read access to an element's catalogue data (component, dataset, pointset, geometry set,
 * parameters, reference properties, texts and nett weight), evaluates three texts and tells
 * whether it represents a given catalogue specification.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements.Catalogue;
using System;

namespace Dravarix.Core.Elements.Helper
{
    /// <summary>
    ///     The role of <see cref="SpcoLikeCatSpec"/>, with the members it offers.
    /// </summary>
    public interface ISpcoLikeCatSpec : IElement
    {
        ICatalogueComponent CatalogueComponentOrNull { get; }
        IDataset DatasetOrNull { get; }
        IPointset PointsetOrNull { get; }
        IGeometrySet GeometrysetOrNull { get; }
        double[] Parameters { get; }
        IReferenceProperties ReferenceProperties { get; }
        string GenericTypeOrEmpty { get; }
        string CommentOrEmpty { get; }
        IDetailText DetailTextOrNull { get; }
        /// <summary>
        /// The only member of this contract that can also be set.
        /// </summary>
        IMaterialText MaterialTextOrNull { get; set; }
        double NettWeight { get; }
        string EvaluateRText();
        string EvaluateSText();
        string EvaluateTText();
        bool Represents(ICatSpec catSpec);
    }
}
