using Dravarix.Core.Elements.Catalogue;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.PPoint;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Attributes;
using System.ComponentModel.Design;
using Dravarix.Base.Catalog.Elements;

namespace Dravarix.Core.Elements.Helper
{
    /// <summary>
    /// A design element which references a CATREF. This might be the CATREF of the component itself,
    /// or a CATREF into a generic component (TEE, ELBOW, PIPE, ATTA...)
    /// </summary>
    public interface ICatalogueDefinedElement : IOrientedElement, IAddinDesignElement
    {
        ICatSpec CatSpec { get; set; }

        ISolidMaterial Material { get; set; }

        IReferenceProperties ReferenceProperties
        {
            get;
        }

        IPPoints PPoints { get; }
        string RText
        {
            get;
        }
        string SText
        {
            get;
        }
        string TText
        {
            get;
        }

        double NettVolume { get; }

        double NettWeight { get; }
    }
}
