/*
 * Cross joint whose attached section is the owner three levels up. It remaps orientation so that
 * the given X axis becomes the stored Y axis.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design.Steelwork
{
    internal class
        JlPlDatumFixingCrossJoint : JlPlDatumFixingJoint, IPrimaryJointLike
    {
        public JlPlDatumFixingCrossJoint(DbElement dbElement) : base(dbElement)
        {
        }

        public override IAddinSectionElement Attached
        {
            get => Owner.Owner.Owner;
            protected set
            {
            }
        }

        public override IOrientation Orientation
        {
            get => base.Orientation;
            // AdjustToSide assigns Orientation, so its girder-based orientation also goes through
            // this remapping for cross joints.
            set => base.Orientation = OrientationFactory.CreateWithZY(value.Z, value.X);
        }
    }
}
