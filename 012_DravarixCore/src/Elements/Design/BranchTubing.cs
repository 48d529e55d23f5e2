/*
 * Models a branch tubing member whose end points are derived rather than stored. It starts at the
 * branch head or at the previous member's leave point. It ends at the arrive point of the next
 * member that is not a non-breaking attachment point, or at the branch tail. Direction and point
 * numbers follow from these derived points. Creating an attachment first finds the member to
 * insert after, then sets the attachment's position and orientation, finishes creation and copies
 * this tubing's spec onto it.
 */
namespace Dravarix.Core.Elements.Design
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Dravarix.Base.Utils.App;

    internal class BranchTubing :
        Helper.UnknownBranchMember,
        ITubing,
        Dravarix.Core.Elements.Helper.ITubingLike
    {
        #region Constructors

        internal BranchTubing(Aveva.Core.Database.DbElement element) : base(element, Aveva.Core.Database.DbElementTypeInstance.TUBING) { }

        #endregion // Constructors

        #region Public Properties

        /// <summary>
        /// Read from the element's ITLE attribute, not computed from the derived arrive and leave
        /// positions.
        /// </summary>
        public double Length
            => this.DbElement.GetDouble(Aveva.Core.Database.DbAttributeInstance.ITLE);

        /// <summary>
        /// Points from the arrive position to the leave position, so it changes whenever a
        /// neighbouring member moves.
        /// </summary>
        public Base.Geometry.IDirection Direction
            => new Base.Geometry.Direction(this.ArrivePoint.Position, this.LeavePoint.Position);

        /// <summary>
        /// Reading or writing the leave spec goes to this element's own CatSpec.
        /// </summary>
        public override Helper.ICatSpec LeaveTubeCatSpec
        {
            get => this.CatSpec;
            set => this.CatSpec = value;
        }

        #endregion // Public Properties

        #region Protected Properties

        protected override int ArrivePointNumber
        {
            get => this.ArrivePoint.Number;
            // Point numbers come from the derived points and cannot be assigned; any set throws
            // NotSupportedException.
            set => throw new NotSupportedException();
        }

        protected override int LeavePointNumber
        {
            get => this.LeavePoint.Number;
            set => throw new NotSupportedException();
        }
        #endregion // Protected Properties

        #region Public IBranchMember Properties

        public override Dravarix.Core.Elements.PPoint.IPPoint ArrivePoint
        {
            get
            {
                // StartsAtHead holds when the element found by RefNo is a branch; then the tubing
                // begins at the owning branch's head, otherwise at the previous member's leave
                // point.
                if (this.StartsAtHead)
                {
                    return new Helper.TubingPPoint(this.Owner.Head);
                }
                else
                {
                    return new Helper.TubingPPoint(((Helper.IRoutedElement)this.PreviousOrNull).LeavePoint);
                }
            }
        }

        public override Dravarix.Core.Elements.PPoint.IPPoint LeavePoint
        {
            get
            {
                // Loop to find the next member that is not an attachment point which keeps the tubing unbroken.
                for (Helper.IBranchMember current = this.NextOrNull; current != null; current = current.NextOrNull)
                {
                    // Attachment points whose BreaksTubings is false lie along the tube and are
                    // skipped; any other member ends the tubing at its arrive point.
                    if (current is IAttachmentPoint attachmentPoint && !attachmentPoint.BreaksTubings)
                    {
                        continue;
                    }
                    else
                    {
                        return new Helper.TubingPPoint(((Helper.IRoutedElement)current).ArrivePoint);
                    }
                }
                return new Helper.TubingPPoint(this.Owner.Tail);
            }
        }
        #endregion // Public IBranchMember Properties

        #region Private Properties

        private bool StartsAtHead => this.Caster.GetElementType().Equals(Aveva.Core.Database.DbElementTypeInstance.BRANCH);

        private Aveva.Core.Database.DbElement Caster =>
            Aveva.Core.Database.DbElement.GetElement(this.RefNo);
        #endregion // Private Properties

        #region ITubingLike Impl

        ITubingCaster ITubing.Caster => AvevaElementFactory.GetOrNull<ITubingCaster>(this.Caster);

        #endregion // ITubingLike Impl

        #region ITubing Impl

        public override IEnumerable<Supports.IAncillary> ConnectedAncillaries
        => Enumerable.Empty<Supports.IAncillary>();

        public IAttachmentPoint CreateAttachmentAt(Base.Geometry.IPosition position, Base.Geometry.IDirection preferredZDirection = null)
        {
            if (position is null)
            {
                throw new ArgumentNullException(nameof(position));
            }

            // An off-line position only logs a warning; creation still goes ahead at the given
            // position.
            if (!Helper.TubingExtensions.AsBoundedLine(this).Contains(position))
            {
                DravarixLog.Warning("Position lies not exactly on tubing. This might occur due to AVEVA rounding errors at unusual orientations.");
            }

            Aveva.Core.Database.DbElement element;
            var previous = this.GetPreviousElementFrom(position);
            // When the lookup returned a BRANCH element, the attachment is created as its first
            // member; any other element gets the attachment inserted directly after it.
            if (previous.GetElementType().Equals(Aveva.Core.Database.DbElementTypeInstance.BRANCH))
            {
                element = previous.CreateFirst(Aveva.Core.Database.DbElementTypeInstance.ATTACHMENT);
            }
            else
            {
                element = previous.CreateAfter(Aveva.Core.Database.DbElementTypeInstance.ATTACHMENT);
            }

            var newAttachment = AvevaElementFactory.GetOrNull<IAttachmentPoint>(element);
            newAttachment.Position = position;
            // The attachment's X follows the tubing's Y axis. Its Z is the tubing's own Z unless a
            // preferred Z is given that is not nearly parallel or antiparallel to that X, within
            // the 0.5 tolerance passed to IsAlmostSameOrOpposite.
            var xDirection = this.Orientation.Y;
            if (preferredZDirection is null || preferredZDirection.IsAlmostSameOrOpposite(xDirection, 0.5))
            {
                newAttachment.Orientation = Base.Geometry.OrientationFactory.CreateWithXZ(xDirection, this.Orientation.Z);
            }
            else
            {
                newAttachment.Orientation = Base.Geometry.OrientationFactory.CreateWithXZ(xDirection, preferredZDirection);
            }

            newAttachment.FinishCreation();

            newAttachment.LeaveTubeCatSpec = this.CatSpec;

            return newAttachment;
        }

        private Aveva.Core.Database.DbElement GetPreviousElementFrom(Base.Geometry.IPosition position)
        {
            var tubingLine = Helper.TubingExtensions.AsUnboundedLine(this);
            var distanceStart = tubingLine.Start.DistanceSquared(position);
            // Starts from the RefNo element, so if no member qualifies the attachment is created
            // relative to it.
            var result = this.Caster;
            // Walks following members up to the next tubing, projecting each onto the tubing line
            // and comparing squared distances from its start. Example: for a position 500 from the
            // start and members projected at 200 and 800, the loop keeps the 200 member and stops
            // at 800.
            for (var current = this.NextOrNull; current != null && current is not ITubing; current = current.NextOrNull)
            {
                var nearestPosition = tubingLine.NearestPointTo(current.Position);
                if (tubingLine.Start.DistanceSquared(nearestPosition) > distanceStart)
                {
                    break;
                }
                result = Aveva.Core.Database.DbElement.GetElement(current.RefNo);
            }
            
            return result;
        }

        public Dravarix.Core.Elements.Design.Supports.IAncillary CreateAncillary(
            Dravarix.Core.Elements.Design.Supports.ISuppo suppo, Base.Geometry.IPosition position, Base.Geometry.IDirection preferredZDirection = null)
            => suppo.CreateAncillary(this, position, preferredZDirection);

        #endregion // ITubing Impl

        #region Public Methods

        public override void ConnectToPrevious()
        {
            // Nothing to do.
        }

        #endregion // Public Methods
    }
}
