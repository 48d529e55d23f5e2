/*
 * Routed, catalogue-defined member of a branch, chained to its neighbours through NextOrNull and
 * PreviousOrNull, either of which may be null. It also carries the catalogue spec and material
 * list mode of the tube that leaves it, a read-only insulation thickness and the ancillaries
 * connected to it.
 */
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Design.Supports;
using System.Collections.Generic;

namespace Dravarix.Core.Elements.Helper
{
    public interface IBranchMember : IRoutedElement, ICatalogueDefinedElement, IOrientedElement, ITubingCaster
    {
        IBranch Owner { get; }

        IBranchMember NextOrNull { get; }

        IBranchMember PreviousOrNull { get; }

        ICatSpec LeaveTubeCatSpec { get; set; }

        double InsulationThickness { get; }

        MaterialListMode LeaveTubeMaterialListMode { get; set; }

        IEnumerable<IAncillary> ConnectedAncillaries { get; }
    }
}
