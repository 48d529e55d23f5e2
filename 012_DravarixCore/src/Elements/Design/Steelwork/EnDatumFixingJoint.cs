/*
 * A fixing joint owned by an IEnDatum. Its positioning line and attached section come from that
 * owner, position updates do nothing, and an orientation write stores only the cutplane.
 */
using Dravarix.Base.Catalog;
using Dravarix.Base.Geometry;
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Helper;


namespace Dravarix.Core.Elements.Design.Steelwork
{
    internal class EnDatumFixingJoint : FixingJoint, IPrimaryJointLike
    {
        public EnDatumFixingJoint(DbElement dbElement) : base(dbElement)
        {
        }

        public override IOrientation Orientation
        {
            get => base.Orientation;
            set
            {
                // Only Z is kept, as the cutplane; the X and Y of the assigned orientation are
                // dropped.
                Cutplane = value.Z;
            }
        }

        public override IPLine PositioningLine
        {
            get => Owner.PositioningLine;
            set
            {
                Owner.PositioningLine = value;
            }
        }

        private IEnDatum Owner => (IEnDatum)base.Owner;

        public override IAddinSectionElement Attached
        {
            get => Owner.Owner;
            // Attached always resolves through the owner, so assignments are ignored.
            protected set { }
        }

        public override void AdjustToSide(bool withOrientationCorrection)
        {
            if (!withOrientationCorrection)
                return;

            // The start joint uses the section's Z as it is, and any other joint reverses it, so
            // the cutplanes at the two ends face opposite ways.
            var isStart = Equals(Attached.StartJoint);
            var orientation = ((IAddinOrientedElement)Attached).Orientation;
            Orientation = OrientationFactory.CreateWithZY(isStart ? orientation.Z : orientation.Z.Opposite(),
                orientation.Y);
        }

        public override void SetPosition(IPosition finalPosition = null) { }
    }
}
