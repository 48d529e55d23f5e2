/*
 * Represents a RATTA attachment point on a cabling path. Its owner, support, master and blueprint
 * are kept in construction UDAs, while its base point, connected element and offset are database
 * attributes. The base point (POSREF) is a path point, and the attachment's place along the path
 * is stored as ZDistance from that point. The routing line runs from the base point to the next
 * path point. Setting Position therefore turns a world position into ZDistance instead of writing
 * POS directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design.Cabling
{
    internal class RouteAttachmentPoint : OrientedElement, IRouteAttachmentPoint
    {
        internal RouteAttachmentPoint(DbElement element) : base(element, DbElementTypeInstance.RATTA)
        {
        }

        public IAddinElement? OwningOrNull
        {
            get => ConstructionUdas.BaseUda(this).GetOrNullAfterRepair();
            set => ConstructionUdas.BaseUda(this).Set(value);
        }

        public IAddinSupportElement? Support
        {
            get
            {
                // An explicit support UDA takes precedence; the support is derived from the owning
                // element only when that UDA is empty.
                IAddinElement? explicitOwner = ConstructionUdas.ExplicitSupportUda(this).GetOrNullAfterRepair();
                return CatalogConfiguration.GetSupportOrNull(explicitOwner ?? OwningOrNull);
            }
            set => ConstructionUdas.ExplicitSupportUda(this).Set(value);
        }

        public IAddinAttaElement MasterAtta
        {
            // Falls back to this element when no master is stored, so the getter never returns
            // null.
            get => ConstructionUdas.MasterUda(this).GetOrNullAfterRepair() ?? this;
            set => ConstructionUdas.MasterUda(this).Set(value);
        }

        public IRoutingMaster? RoutingMaster => this.GetOwnerWithType<ICableWay>();

        public IRoutingDeputy? RoutingDeputy => this.GetOwnerWithType<ICableWayBranch>();

        public IBlueprint? Blueprint
        {
            // Only the first entry of the add-items UDA is used, and setting replaces the whole
            // list with a one-element array.
            get => ConstructionUdas.AddItemsUda(this).Get().FirstOrDefault() is { } blueprint
                ? new AvevaBlueprint(blueprint)
                : null;
            set => ConstructionUdas.AddItemsUda(this).Set<ICatSpec>(new[] {value});
        }

        public IDictionary<string, double> DesignParameter
        {
            get => new Dictionary<string, double>();
            set { }
        }

        /// <summary>
        /// POSREF holds the path point this attachment is measured from, and ConnectivitySequence
        /// sets it on creation.
        /// </summary>
        internal IPointOnPathElement? BasePoint
        {
            get => DbElement.GetElement<IPointOnPathElement>(DbAttributeInstance.POSREF);
            set => DbElement.SetAttribute(DbAttributeInstance.POSREF, value);
        }

        public IElement? ConnectedElement 
        { 
            get => DbElement.GetElement<IElement>(DbAttributeInstance.CONNRE);
            set => DbElement.SetAttribute(DbAttributeInstance.CONNRE, value);
        }

        public double ZDistance
        {
            get => DbElement.GetDouble(DbAttributeInstance.ZDIS);
            set => DbElement.SetAttribute(DbAttributeInstance.ZDIS, value);
        }

        public override IPosition? Position
        {
            get => DbElement.GetWorldPosition(DbAttributeInstance.POS);
            set
            {
                // Projects the requested position onto the routing line and stores its distance
                // from the base point minus the fillet radius. Example: base at the origin, next
                // point at (1000,0,0), fillet radius 50 and value (400,30,0) give nearest point
                // (400,0,0) and distance 400, so ZDistance becomes 350.
                IPointOnPathElement? basePoint = this.BasePoint;
                this.ZDistance = basePoint.Position.Distance(GetRoutingLine().NearestPointTo(value))
                                 - basePoint.FilletRadius;
            }
        }

        public override IOrientation? Orientation 
        { 
            get => throw new NotImplementedException($"Route Attachment Point incomplete implemented.");
            set => throw new NotImplementedException($"Route Attachment Point incomplete implemented.");
        }

        /// <summary>
        /// Builds the line from the base point to the next path point. When the base point is last
        /// in the path, the currently stored Position is used as the end instead.
        /// </summary>
        public IBoundedLine GetRoutingLine()
        {
            IPosition startPosition = BasePoint!.Position;
            IPosition? endPosition = BasePoint.NextPointOrNull?.Position;

            return endPosition is not null
                ? startPosition.AsBoundedLineTo(endPosition)
                : startPosition.AsBoundedLineTo(Position!);
        }
    }
}
