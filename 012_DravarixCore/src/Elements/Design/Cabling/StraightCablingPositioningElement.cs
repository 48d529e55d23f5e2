/*
 * Represents a straight cabling positioning element, located by a path point reference (POSREF), a
 * ZDistance offset, an overall length and a tray width. It produces arrive and leave points that
 * lie on the line from the base path point towards the next one. It can also create a route
 * attachment point inside the connectivity sequence of its owning cable way branch. Both route
 * points recompute their position and direction from the database on every read.
 */
using System;
using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Elements.PPoint;

namespace Dravarix.Core.Elements.Design.Cabling
{
    internal class StraightCablingPositioningElement : Element, ICablingPositioningElement
    {
        public StraightCablingPositioningElement(DbElement dbElement, DbElementType expectedType) : base(dbElement,
            expectedType)
        {
        }

        /// <summary>
        /// Resolves POSREF to a path point through AvevaElementFactory and is null when the factory
        /// returns none.
        /// </summary>
        private IPointOnPathElement? BasePointElement =>
            AvevaElementFactory.GetOrNull<IPointOnPathElement>(DbElement, DbAttributeInstance.POSREF);

        public double ZDistance => DbElement.GetDouble(DbAttributeInstance.ZDIS);
        public double OverallLength => DbElement.GetDouble(DbAttributeInstance.OLENG);
        public double TrayWidth => DbElement.GetDouble(DbAttributeInstance.TRAYW);

        /// <summary>
        /// Each read builds a new route point. ArrivePoint sits at the start of the tray and
        /// LeavePoint lies OverallLength further along.
        /// </summary>
        public IPPoint ArrivePoint => new StraightCablingRoutePoint(this, false);
        public IPPoint LeavePoint => new StraightCablingRoutePoint(this, true);

        public IRouteAttachmentPoint CreateAttachmentAt(IPosition position)
        {
            // The cast to the concrete CableWayBranch gives access to CreateConnectivitySequence.
            // It relies on this element lying under a cable way branch.
            var owningCableWayBranch = this.GetOwnerWithType<ICableWayBranch>() as CableWayBranch;

            // Reuses the branch's first existing connectivity sequence and creates one only when
            // the branch has none, so repeated calls share one sequence.
            var connectivitySequence = owningCableWayBranch!.GetDirectMembersWithType<IConnectivitySequence>()
                                                            .FirstOrDefault()
                                       ?? owningCableWayBranch.CreateConnectivitySequence();

            // The attachment is measured from this element's base path point. Position is set
            // afterwards because its setter needs that base point to compute ZDistance.
            IRouteAttachmentPoint attachmentPoint = connectivitySequence.CreateRouteAttachmentPoint(BasePointElement!);
            attachmentPoint.Position = position;

            return attachmentPoint;
        }

        /// <summary>
        /// Route point view used for ArrivePoint (AtEnd false) and LeavePoint (AtEnd true).
        /// </summary>
        private class StraightCablingRoutePoint : IPPoint
        {
            public StraightCablingRoutePoint(StraightCablingPositioningElement owner, bool atEnd)
            {
                Owner = owner;
                PositioningElement = owner;
                AtEnd = atEnd;
                // The base path point's database element is captured once here. A route point
                // obtained earlier keeps using the old point if POSREF changes later.
                PointElement = (PositioningElement.BasePointElement as Element)?.DbElement;
            }

            public IElement Owner { get; }
            private DbElement? PointElement { get; }
            private StraightCablingPositioningElement PositioningElement { get; }
            private bool AtEnd { get; }
            public int Number { get; }

            public IPosition Position
            {
                get
                {
                    IPosition basePosition = PointElement!.GetWorldPosition(DbAttributeInstance.POS)!;

                    DbElement? nextPoint = PointElement.Next();

                    // Without a valid next path point there is no forward direction, so the base
                    // position is returned and a warning is logged.
                    if (nextPoint is not { IsValid: true })
                    {
                        DravarixLog.Warning($"Unexpected position calculation for " +
                                       $"{PointElement.GetString(DbAttributeInstance.FLNM)}, " +
                                       $"returning base position.");
                        return basePosition;
                    }

                    IPosition nextPosition = nextPoint.GetWorldPosition(DbAttributeInstance.POS)!;
                    IDirection forward = basePosition.AsDirectionTo(nextPosition);

                    // Example: with fillet radius 50, ZDistance 200, overall length 300 and the
                    // next point along +X, the arrive point is 150 and the leave point 450 from
                    // the base position along that direction.
                    double distance = -PointElement.GetDouble(DbAttributeInstance.FRAD) + PositioningElement.ZDistance;

                    if (AtEnd)
                        distance += PositioningElement.OverallLength;

                    return basePosition.Offset(forward, distance);
                }
                set => throw new NotImplementedException();
            }

            public IDirection Direction
            {
                get
                {
                    // Prefers the direction from this point to the next one, then from the
                    // previous point to this one. Only when both neighbours are missing does it
                    // fall back to a direction derived from the owner's YDIR.
                    DbElement? nextPoint = PointElement!.Next();

                    if (nextPoint is { IsValid: true })
                    {
                        IPosition position = PointElement.GetWorldPosition(DbAttributeInstance.POS)!;
                        IPosition nextPosition = nextPoint.GetWorldPosition(DbAttributeInstance.POS)!;

                        return position.AsDirectionTo(nextPosition);
                    }

                    DbElement? previousPoint = PointElement.Previous;

                    if (previousPoint is { IsValid: true })
                    {
                        IPosition previousPosition = previousPoint.GetWorldPosition(DbAttributeInstance.POS)!;
                        IPosition position = PointElement.GetWorldPosition(DbAttributeInstance.POS)!;

                        return previousPosition.AsDirectionTo(position);
                    }

                    IDirection yDirection = PointElement.Owner.GetWorldDirection(DbAttributeInstance.YDIR)!;
                    // North is chosen as the reference when YDIR is within the 0.5 tolerance of
                    // North or its opposite, and East otherwise. The result of Orthogonal is
                    // returned and logged as unexpected.
                    IDirection direction = yDirection.Orthogonal(
                        yDirection.IsAlmostSameOrOpposite(Dravarix.Base.Geometry.Direction.North, 0.5)
                            ? Dravarix.Base.Geometry.Direction.North
                            : Dravarix.Base.Geometry.Direction.East);

                    DravarixLog.Warning($"Unexpected direction calculation for {PointElement.GetString(DbAttributeInstance.FLNM)}, " +
                                   $"returning {direction}.");
                    
                    return direction;
                }
            }

            /// <summary>
            /// Tray width is reported as the nominal diameter, and the outside diameter is fixed at
            /// zero.
            /// </summary>
            public double NominalDiameter => PositioningElement.TrayWidth;
            public double OutsideDiameter => 0;

            public string ConnectionType { get; } = "UNUSED";
        }
    }
}
