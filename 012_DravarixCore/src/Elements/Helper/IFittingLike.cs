/*
 * Catalogue-defined structural fitting owned by a section. It has a Z distance, a generic type, a
 * settable positioning line and IsAtStart and IsAtEnd checks. ApplyData takes an add-in joint and
 * its fitting data together.
 */
using Dravarix.Core.Attributes;

using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.Infrastructure;


namespace Dravarix.Core.Elements.Helper
{
    public interface IFittingLike : ICatalogueDefinedElement, IAddinFittingElement, IStructuralElement
    {
        double ZDistance { get; }

        string GenericType { get; }

        ISectionLike OwningSection { get; }

        IPLine PositioningLine { get; set; }

        bool IsAtStart();

        bool IsAtEnd();

        void ApplyData(IAddinJointElement joint, IAddinFittingData data);


    }
}
