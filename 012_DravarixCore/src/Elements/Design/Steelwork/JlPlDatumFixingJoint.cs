/*
 * Fixing joint placed on a positioning line held by its owning datum, with its offset stored as
 * ZDistance on the datum's owner. AdjustToSide moves the joint to the line's start or end,
 * depending on whether it is the attached section's start or end joint. It then optionally aligns
 * the joint with the girder.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design.Steelwork
{
    internal abstract class JlPlDatumFixingJoint : FixingJoint
    {
        protected JlPlDatumFixingJoint(DbElement dbElement) : base(dbElement)
        {
        }

        /// <summary>
        /// Owner must be an IPositioningLineDatum or the cast throws.
        /// </summary>
        protected new IPositioningLineDatum Owner => (IPositioningLineDatum)base.Owner;

        protected double ZDistance
        {
            // Stored on the datum's owner, so every joint under that owner shares this value.
            get => Owner.Owner.ZDistance;
            set => Owner.Owner.ZDistance = value;
        }

        public override IPLine PositioningLine
        {
            get => Owner.PositioningLine;
            set
            {
                // YDirection is read from the line just set, so this order must stay.
                Owner.PositioningLine = value;
                Owner.YDirection = Owner.PositioningLine.Orientation.X;
            }
        }

        public override void AdjustToSide(bool withOrientationCorrection)
        {
            // A joint that is neither the start nor the end joint is not moved.
            if (Equals(Attached.StartJoint))
            {
                SetPosition(PositioningLine.Start);
            }
            else if (Equals(Attached.EndJoint))
            {
                SetPosition(PositioningLine.End);
            }
            
            if (!withOrientationCorrection)
                return;

            var adjustToStart = Equals(Attached.StartJoint);

            IOrientation girderOrientation = Attached.Orientation;

            // Start joints take the girder's Z and Y. Any other joint gets Z reversed, so it faces
            // back along the girder.
            Orientation = adjustToStart
                ? OrientationFactory.CreateWithZY(girderOrientation.Z, girderOrientation.Y)
                : OrientationFactory.CreateWithZY(girderOrientation.Z.Opposite(), girderOrientation.Y);
        }

        public override void SetPosition(IPosition position)
        {
            // ZDistance is the directed distance from the unbounded positioning line and is
            // computed before POS is written.
            ZDistance = PositioningLine.ToUnboundedLine().DirectedDistance(position);
            DbElement.SetWorldPosition(DbAttributeInstance.POS, position);
        }
    }
}
