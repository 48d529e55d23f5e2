/*
 * Converts between world positions and local XY offsets on an oriented plane by rebuilding an
 * AVEVA D3OrientedPlane from its anchor and orientation X and Y axes on every call.
 */
using Dravarix.Core.Converter;
using Aveva.Core.Maths.Geometry;
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Geometry
{
    public static class AvevaOrientedPlaneExtensions
    {
        internal static D3OrientedPlane ToD3OrientedPlane(this IOrientedPlane plane)
        {
            return D3OrientedPlane.Create(
                plane.AnchorPosition.ToAvevaPoint(),
                plane.Orientation.X.ToAvevaVector(),
                plane.Orientation.Y.ToAvevaVector()
            );
        }

        public static IPosition GetPosition(this IOrientedPlane plane, IXYPosition xy)
        {
            return plane.ToD3OrientedPlane().ToWorld(xy.ToAvevaXYPoint()).ToIPosition();
        }

        /// <summary>
        /// Goes through the plane's ToLocal conversion and keeps its result as an XY offset
        /// relative to the anchor.
        /// </summary>
        public static IXYPosition NearestOffsetTo(this IOrientedPlane plane, IPosition position)
        {
            return XYPosition.ToIXYPosition(plane.ToD3OrientedPlane().ToLocal(position.ToAvevaPoint()));
        }
    }
}
