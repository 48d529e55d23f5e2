/*
 * Wall owning for a pipe point, with Side fixed to PipeSupport and the base type fixed to
 * Concrete. The wall face nearest to the pipe position is chosen once at construction. Orientation
 * and the touch point are derived from that face's plane and the pipe point's axes.
 */
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Owning
{
    internal class WallPipeOwning : WallOwning, IPipeOwning
    {
        public WallPipeOwning(IPipePoint pipePoint, IAddinWallElement wall)
            : base(wall)
        {
            PipePoint = pipePoint;
            // Chosen once, so later moves of the pipe point do not change the face.
            WallFace = wall.FindNearestFace(PipePoint.Position);
            Side = ConnectionSide.PipeSupport;
        }

        private IPipePoint PipePoint { get; }

        public override IOrientation Orientation
        {
            get
            {
                var normal = WallFace.Plane.NormalDirection;
                var pipeOrientation = PipePoint.Orientation;

                // If the face normal runs nearly along the pipe's X axis (tolerance 0.5), pairing
                // the two would give an almost degenerate frame, so the pipe's Y axis is used
                // instead.
                if (normal.IsAlmostSameOrOpposite(pipeOrientation.X, 0.5))
                {
                    DravarixLog.Debug($"Warning: Strange Orientation for {nameof(WallPipeOwning)} of »{this}« to »{PipePoint.FullName}«.");
                    return OrientationFactory.CreateWithYZ(WallFace.Plane.NormalDirection, pipeOrientation.Y);
                }

                return OrientationFactory.CreateWithYZ(WallFace.Plane.NormalDirection, pipeOrientation.X);
            }
        }

        public PipeBaseType PipeBaseType => PipeBaseTypes.Concrete;

        public override IPosition GetTouchOn(IPLineIdentifier identifier)
        {
            // The identifier is only logged when it is neither null nor NA. It does not affect the
            // result.
            if (identifier != null && !identifier.Equals(CatalogConfiguration.PLineResolver.NA))
            {
                DravarixLog.Debug($"Unexpected identifier: »{identifier}« instead of »null« or »NA«");
            }

            var line = PipePoint.Position.AsUnboundedLine(PipePoint.Orientation.Z);

            // The touch point is where the line through the pipe position along the pipe's Z axis
            // meets the face plane. When there is no intersection, the face point nearest to the
            // line's Start is used.
            return line.IntersectionOrNull(WallFace.Plane) ?? WallFace.GetNearestPointTo(line.Start);
        }
    }
}
