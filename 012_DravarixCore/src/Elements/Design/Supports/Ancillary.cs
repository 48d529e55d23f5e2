/*
 * Wraps an ANCILLARY catalogue element tied to a branch or routed component through its COMPRE
 * reference. The position and orientation setters also move the owner's head and tail points. Pipe
 * data (diameters, insulation, branch, pipe) is read from that component, first as a branch member
 * and then as a branch. ConnectToPrevious turns the element and places its arrive point at the
 * referenced head or leave point, then marks it positioned and oriented through FinishCreation.
 */
using Aveva.Core.Database;
using Aveva.Core.Geometry.Paml;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Attributes;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.PPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Dravarix.Core.Elements.Design.Supports
{
    internal class Ancillary : CatalogueDefinedElement, IAncillary, IAddinAttaElement
    {
        internal Ancillary(DbElement element) : base(element, DbElementTypeInstance.ANCILLARY) { }

        public IAddinElement OwningOrNull { get => ConstructionUdas.BaseUda(this).GetOrNullAfterRepair(); set => ConstructionUdas.BaseUda(this).Set(value); }
        public IAddinSupportElement Support
        {
            // Walks up to the nearest ISuppo owner and resolves it through the catalogue
            // configuration.
            get => CatalogConfiguration.GetSupportOrNull(this.GetOwnerWithType<ISuppo>());
            set
            {
                // Null, or the support already in place, leaves the hierarchy unchanged.
                if (value == null
                    || value.Equals(Support))
                    return;

                // Only an ISuppo can receive the element; any other support type is logged as an
                // error and ignored.
                if (!(value is ISuppo supo))
                {
                    DravarixLog.Error("Cannot move ANCI into other support but SUPPO.");
                    return;
                }

                // The owner is moved, not the ancillary itself, to the end of the new support's
                // members, followed by the hanger if CREF points to one.
                supo.IncludeAfterLastMember(Owner);
                if (ConnectedElement is IHanger hanger)
                    supo.IncludeAfterLastMember(hanger);
            }
        }
        /// <summary>
        /// Falls back to this instance when no master is stored, so the getter never yields null.
        /// </summary>
        public IAddinAttaElement MasterAtta { get => ConstructionUdas.MasterUda(this).GetOrNullAfterRepair() ?? this; set => ConstructionUdas.MasterUda(this).Set(value); }

        public IRoutingOwner Owner => base.Owner as IRoutingOwner;

        public ICatSpec LeaveTubeCatSpec => (ComponentReference as IBranchMember)?.LeaveTubeCatSpec;

        public override IPosition Position
        {
            get => base.Position;
            set
            {
                // Requires the owner to be an IRoutingOwner. Head and tail get the same position
                // as the ancillary, so the owner spans a single point.
                Owner.Head.Position = value;
                base.Position = value;
                Owner.Tail.Position = value;
            }
        }

        public override IOrientation Orientation
        {
            get => base.Orientation;
            set
            {
                // The head points along the new X axis and the tail opposite it, so X east gives
                // head east and tail west.
                Owner.Head.Direction = value.X;
                base.Orientation = value;
                Owner.Tail.Direction = value.X.Opposite();
            }
        }

        public IElement ConnectedElement { get => DbElement.GetElement<IElement>(DbAttributeInstance.CREF); set => DbElement.SetAttribute(DbAttributeInstance.CREF, value); }

        public IElement ComponentReference { get => DbElement.GetElement<IElement>(DbAttributeInstance.COMPRE); set => DbElement.SetAttribute(DbAttributeInstance.COMPRE, value); }

        public IRoutingMaster RoutingMaster => ComponentReference.GetOwnerWithType<IAvevaRoutingMaster>();
        public IRoutingDeputy RoutingDeputy => ComponentReference.GetOwnerWithType<IAvevaRoutingDeputy>();

        public override IPPoints PPoints => new PPoints(DbElement);

        public virtual IPPoint ArrivePoint => Owner.Head;
        public virtual IPPoint LeavePoint => Owner.Tail;

        public virtual int ArrivePointNumber { get => DbElement.GetInteger(DbAttributeInstance.ARRI); set => DbElement.SetAttribute(DbAttributeInstance.ARRI, value); }
        public virtual int LeavePointNumber { get => DbElement.GetInteger(DbAttributeInstance.LEAV); set => DbElement.SetAttribute(DbAttributeInstance.LEAV, value); }

        public bool IsPositioned { get => DbElement.GetBool(DbAttributeInstance.POSI); set => DbElement.SetAttribute(DbAttributeInstance.POSI, value); }
        public bool IsOriented { get => DbElement.GetBool(DbAttributeInstance.ORIL); set => DbElement.SetAttribute(DbAttributeInstance.ORIL, value); }

        public IOrientation LocalAxes { get => DbElement.GetWorldOrientation(DbAttributeInstance.LAXE); set => DbElement.SetWorldOrientation(DbAttributeInstance.LAXE, value); }

        /// <summary>
        /// Taken from the referenced component's leave point, or from the branch head when the
        /// reference is a branch, and 0 when it is neither.
        /// </summary>
        public double NominalDiameter => (ComponentReference as IBranchMember)?.LeavePoint.NominalDiameter ?? (ComponentReference as IBranch)?.Head.NominalDiameter ?? 0;
        public double OutsideDiameter => (ComponentReference as IBranchMember)?.LeavePoint.OutsideDiameter ?? (ComponentReference as IBranch)?.Head.OutsideDiameter ?? 0;
        public double InsulationThickness => (ComponentReference as IBranchMember)?.InsulationThickness ?? (ComponentReference as IBranch)?.InsulationThickness ?? 0;

        /// <summary>
        /// Throws when the reference is neither a branch member nor a branch; Pipe also throws when
        /// the branch's owner is not an IPipe.
        /// </summary>
        public IBranch Branch => (ComponentReference as IBranchMember)?.Owner
            ?? (ComponentReference as IBranch)
            ?? throw new InvalidOperationException($"Cannot detect branch of {this}");
        public IPipe Pipe => Branch?.Owner as IPipe
            ?? throw new InvalidOperationException($"Cannot detect pipe of {this}");

        public IEnumerable<ICatSpec> AdditionalItems
        {
            // Yields one entry per MTOR reference, in stored order, with no filtering.
            get => (from element in DbElement.GetElementArray(DbAttributeInstance.MTOR)
                    select AvevaElementFactory.GetOrNull<ICatSpec>(element));
            set
            {
                // A null assignment clears the list. Unusable items are dropped, and each
                // remaining item is written back as the database element with its reference
                // number.
                value ??= Enumerable.Empty<ICatSpec>();
                DbElement.SetAttribute(DbAttributeInstance.MTOR, (from element in value
                                                                  where element.IsUsable()
                                                                  select DbElement.GetElement(element.RefNo)).ToArray());
            }
        }

        public MaterialListMode ComponentMaterialListMode { get => MaterialListModeExtensions.Parse(DbElement.GetString(DbAttributeInstance.MTOC)); set => DbElement.SetAttribute(DbAttributeInstance.MTOC, value.ToPmlFormat()); }
        public string SupportText { get => DbElement.GetString(DbAttributeInstance.STEX); set => DbElement.SetAttribute(DbAttributeInstance.STEX, value); }

        public void ConnectToPrevious()
        {
            // A branch reference connects to the branch head, and any other routed element
            // connects to its leave point. The reference must be one of these, otherwise
            // targetPoint is null.
            var targetPoint = (ComponentReference as IBranch)?.Head ?? (ComponentReference as IRoutedElement)?.LeavePoint;

            // The arrive point is turned to face against the target direction before it is moved
            // onto the target position. This order matters because GetOrientationFor reads the
            // arrive point's current direction.
            Orientation = GetOrientationFor(targetPoint.Direction.Opposite());
            ArrivePoint.Position = targetPoint.Position;

            FinishCreation();
        }

        private IOrientation GetOrientationFor(IDirection targetDirection)
        {
            // The result turns the current arrive direction onto the target direction about an
            // axis normal to both.
            var referenceDirection = ArrivePoint.Direction;
            IDirection zDirection;
            // Parallel or antiparallel directions have no unique common normal. An axis
            // perpendicular to Up is used instead, or North when the direction itself is vertical.
            if (referenceDirection.IsAlmostSameOrOpposite(targetDirection))
            {
                if (referenceDirection.IsAlmostSameOrOpposite(Direction.Up))
                    zDirection = Direction.North;
                else
                    zDirection = referenceDirection.Orthogonal(Direction.Up);
            }
            else
            {
                zDirection = referenceDirection.Orthogonal(targetDirection);
            }

            // The current orientation is rotated by phi about zDirection, so the element's X and Y
            // axes turn together with its arrive point.
            var phi = referenceDirection.OrientedAngle(targetDirection, zDirection);

            return Orientation.Rotate(zDirection, phi);
        }

        public ITubing GetContainingTubingOrNull()
        {
            // A straight fixed tube is returned only when its bounded line contains the
            // ancillary's position. Otherwise the next tubing of the caster is used, if the
            // reference is a caster.
            if (ComponentReference is IStraightFixedTube refTube)
            {
                if (refTube.AsBoundedLine().Contains(Position))
                    return refTube;
            }

            return (ComponentReference as ITubingCaster)?.GetNextTubingOrNull();
        }

        public void SetArriveAndLeavePointNumbers(int? arrivePointNumber = null, int? leavePointNumber = null)
        {
            if (arrivePointNumber != null)
                ArrivePointNumber = arrivePointNumber.Value;
            if (leavePointNumber != null)
                LeavePointNumber = leavePointNumber.Value;
        }

        /// <summary>
        /// Only sets the two flags; the caller must set position and orientation beforehand.
        /// </summary>
        public override void FinishCreation()
        {
            IsPositioned = true;
            IsOriented = true;
        }

        public override void Delete() => DeleteWithOwnerIfEmpty();
    }
}
