/*
 * Wall owning for a steel joint. The connection side and the wall face are both computed at
 * construction from the attached section, the wall and the joint's base side. Orientation and the
 * touch point depend on whether that side is passing, bracing or neither.
 */
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Owning
{
    internal class WallSteelOwning : WallOwning, ISteelOwning
    {
        public WallSteelOwning(IAddinSectionElement attached, IAddinWallElement wall, IAddinJointElement joint)
            : base(wall)
        {
            Attached = attached;
            // The helper returns the face through an out parameter. Storing it in WallFace is what
            // makes Element and Orientation usable.
            Side = ConnectionSideHelpers.GetFullSideForWall(attached, wall, ConnectionSideHelpers.GetBaseSide(joint), out _, out var face);
            WallFace = face;
            Joint = joint;
        }

        private IAddinSectionElement Attached { get; }

        public IAddinJointElement Joint { get; }

        public override IOrientation Orientation
        {
            get
            {
                // For passing or bracing sides, the face normal and the attached direction build
                // the frame. The direction is reversed for an End side.
                if (Side.IsPartlyIn(ConnectionSide.Passing, ConnectionSide.Bracing))
                {
                    return OrientationFactory.CreateWithYZ(WallFace.Plane.NormalDirection,
                                                           Side.IsPartlyIn(ConnectionSide.End) ? Attached.Direction.Opposite() : Attached.Direction);
                }

                // Otherwise the face plane's Y axis and the attached direction build the frame.
                // Here the direction is reversed unless the side has the Start flag.
                return OrientationFactory.CreateWithZY(WallFace.Plane.Orientation.Y,
                                                       Side.IsPartlyIn(ConnectionSide.Start) ? Attached.Direction : Attached.Direction.Opposite());
            }
        }

        public override IPosition GetTouchOn(IPLineIdentifier identifier)
        {
            if (identifier != null && !identifier.Equals(CatalogConfiguration.PLineResolver.NA))
            {
                DravarixLog.Debug($"Unexpected identifier: »{identifier}« instead of »null« or »NA«");
            }

            // Passing connections touch the face plane at the point nearest to the joint position.
            if (Side.IsPartlyIn(ConnectionSide.Passing))
            {
                return WallFace.Plane.NearestPointTo(Joint.Position);
            }

            // Otherwise, the attached centerline's intersection with the face plane is returned as
            // is, with no nearest-point fallback as in WallPipeOwning.
            return Attached.AsUnboundedCenterline().IntersectionOrNull(WallFace.Plane);
        }
    }
}
