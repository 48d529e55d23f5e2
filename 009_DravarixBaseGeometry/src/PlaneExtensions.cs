namespace Dravarix.Base.Geometry
{
    public static class PlaneExtensions
    {
        /// <summary>
        /// Calculates the directed distance of the given position from the plane surface.
        /// <br/>
        /// Compare <see cref="IPosition.DirectedDistance(IDirection, IPosition)" />.
        /// </summary>
        public static double DirectedDistance(this IPlane plane, IPosition position)
        {
            return plane.AnchorPosition.DirectedDistance(plane.NormalDirection, position);
        }

        /// <summary>
        /// Returns a new plane, that lies in the normal direction of this plane
        /// in the given distance parallel to this plane.
        /// Both planes have the same normal direction, given by this plane.
        /// </summary>
        /// <param name="distance">Positive or negative distance to shift this plane by.</param>
        public static IPlane Shift(this IPlane plane, double distance)
        {
            return new Plane(plane.AnchorPosition.Offset(plane.NormalDirection, distance),
                plane.NormalDirection);
        }
    }
}
