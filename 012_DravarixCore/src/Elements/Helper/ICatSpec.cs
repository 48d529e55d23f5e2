/*
 * Catalogue spec that exposes a parameter array, reference properties and links to a catalogue
 * component, detail and material text, dataset, pointset and geometry set. The OrNull and OrEmpty
 * names mark values that may be missing. The three Evaluate methods each return a text string, and
 * Represents compares this spec with another.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Catalogue;

namespace Dravarix.Core.Elements.Helper
{
    public interface ICatSpec : IElement
    {
        double[] Parameters { get; }

        IReferenceProperties ReferenceProperties { get; }

        string GenericTypeOrEmpty { get; }

        string CommentOrEmpty { get; }

        ICatalogueComponent CatalogueComponentOrNull { get; }

        IDetailText DetailTextOrNull { get; }

        IMaterialText MaterialTextOrNull { get; set; }

        IDataset DatasetOrNull { get; }
        IPointset PointsetOrNull { get; }

        IGeometrySet GeometrysetOrNull { get; }




        string EvaluateRText();

        string EvaluateSText();

        string EvaluateTText();

        bool Represents(ICatSpec other);
    }
}
