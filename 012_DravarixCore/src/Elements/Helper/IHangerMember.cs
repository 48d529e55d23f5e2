/*
 * Routed, catalogue-defined member of a hanger, chained to its neighbours through NextOrNull and
 * PreviousOrNull. It mirrors IBranchMember but implements IRodCaster where branch members
 * implement ITubingCaster.
 */
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.PPoint;
using Dravarix.Core.Elements.Design;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;

namespace Dravarix.Core.Elements.Helper
{
    public interface IHangerMember : IRoutedElement, ICatalogueDefinedElement, IRodCaster
    {
        IHanger Owner { get; }

        IHangerMember NextOrNull { get; }

        IHangerMember PreviousOrNull { get; }
    }
}
