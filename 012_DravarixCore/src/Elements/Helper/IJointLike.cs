/*
 * Catalogue-defined structural joint with a joining line and a connected section. Its positioning
 * line is write-only here, while IFittingLike can also read its own.
 */
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Catalogue;

namespace Dravarix.Core.Elements.Helper
{
    public interface IJointLike : ICatalogueDefinedElement, IAddinJointElement, IStructuralElement
    {
        IPLine PositioningLine { set; }

        IPLine JoiningLine { get; set; }

        ISectionLike ConnectedStructualSection { get; }


    }
}
