/*
 * Moves, rotates and measures positions, and converts them between this library's type, the host's
 * Position and D3Point, and WPF Point3D. Offsets normalize their direction, so distances are in
 * model units. Signed distances come from projecting onto a direction through VectorMath. The last
 * group wraps a position into lines, directions and planes.
 */
using Aveva.Core.Geometry;
using Aveva.Core.Maths.Geometry;
using System;
using System.Windows.Media.Media3D;

namespace Dravarix.Core.Geometry
{
    using Dravarix.Base.Geometry;

    public static class PositionExtensions
    {
        public static IPosition Offset(this IPosition position, IDirection direction, double distance)
        {
            Vector3D offset = direction.ToVector();

            // A zero direction cannot be normalized, so it stays zero and the position is returned
            // unchanged. Otherwise, for example, (0,3,4) becomes (0,0.6,0.8), and a distance of 10
            // moves the position by (0,6,8).
            if (offset.LengthSquared > 0)
                offset.Normalize();

            return new Position(position.X + (offset.X * distance),
                                 position.Y + (offset.Y * distance),
                                 position.Z + (offset.Z * distance));
        }

        /// <summary>
        /// Translates by the vector from source to destination; for example, (1,1,1) with source
        /// (0,0,0) and destination (2,0,0) gives (3,1,1).
        /// </summary>
        public static IPosition Offset(this IPosition position, IPosition source, IPosition destination)
        {
            return new Position(position.X + (destination.X - source.X), 
                                 position.Y + (destination.Y - source.Y), 
                                 position.Z + (destination.Z - source.Z));
        }

        public static IPosition WithRespectTo(this IPosition childPosition, IPosition parentPosition)
            => new Position(childPosition.X - parentPosition.X,
                             childPosition.Y - parentPosition.Y,
                             childPosition.Z - parentPosition.Z);

        /// <summary>
        /// Builds a plane through aimPosition with direction as its normal, then returns that
        /// plane's nearest point to position.
        /// </summary>
        public static IPosition OffsetUntil(this IPosition position, IDirection direction, IPosition aimPosition)
        {
            IPlane target = new Plane(aimPosition, direction);

            return target.NearestPointTo(position);
        }

        public static IPosition Rotate(this IPosition position, IDirection axis, IPosition throughPosition, double degrees)
        {
            // Angles within 0.01 degrees of a whole turn, such as 720.005 or -360, leave the
            // position as it is.
            if (Math.Abs(degrees % 360) < 0.01)
                return position;

            // Rotates the pivot-to-position direction and then re-applies the original distance,
            // so the radius about throughPosition is kept.
            IDirection direction = throughPosition.AsDirectionTo(position);
            IDirection rotated = direction.RotateAbout(axis, degrees);
            return throughPosition.Offset(rotated, throughPosition.Distance(position));
        }

        internal static IPosition ToIPosition(this Aveva.Core.Geometry.Position position)
            => new Dravarix.Core.Geometry.Position(position.X, position.Y, position.Z);

        internal static IPosition ToIPositionOrNull(this Aveva.Core.Geometry.Position position) 
            => position?.ToIPosition();

        internal static Aveva.Core.Geometry.Position ToPdmsPosition(this IPosition position) 
            => Aveva.Core.Geometry.Position.Create(position.X, position.Y, position.Z);
        
        internal static IPosition ToIPosition(this D3Point original)
            => new Position(original.X, original.Y, original.Z);

        internal static D3Point ToPdmsPoint(this IPosition position) 
            => D3Point.Create(position.X, position.Y, position.Z);

        internal static IPosition ToIPosition(this in Point3D point) => new Position(point.X, point.Y, point.Z);

        internal static Point3D ToPoint(this IPosition position) => new Point3D(position.X, position.Y, position.Z);

        /// <summary>
        /// Compares the squared distance against the squared tolerance to avoid a square root; with
        /// the default of 0.1, points exactly 0.1 apart still count as equal.
        /// </summary>
        public static bool EqualsAlmost(this IPosition position, IPosition otherPosition, double tolerance = 0.1) =>
            position.DistanceSquared(otherPosition) <= tolerance * tolerance;

        public static double Distance(this IPosition position, IPlane plane) => plane.Distance(position);

        public static double DirectedDistance(this IPosition position, IDirection direction, IPosition destination)
        {
            Point3D start = position.ToPoint();
            Vector3D dir = direction.ToVector();
            Point3D dest = destination.ToPoint();

            // dist is in multiples of dir's length, so it is scaled by that length. For example,
            // from the origin along (0,0,2) towards (3,0,4) gives 2 × 2 = 4; the result is
            // negative when destination lies behind.
            double dist = start.UnnormalizedDistanceTowardsPoint(in dir, in dest);
            if (dist.IsFinite())
            {
                return dist * dir.Length;
            }

            // A zero direction gives a non-finite parameter, so the plain straight-line distance
            // is returned instead.
            return (dest - start).Length;
        }

        public static double GetOriginDistance(this IPosition position, IDirection direction)
        {
            if (position is null)
                throw new ArgumentNullException(nameof(position));
            if (direction is null)
                throw new ArgumentNullException(nameof(direction));

            // Gives the signed length of the position's component along direction, measured from
            // the origin.
            return Position.Origin.DirectedDistance(direction, position);
        }

        #region Transform to other geometrical objects

        public static IBoundedLine AsBoundedLineTo(this IPosition start, IPosition end) => new BoundedLine(start, end);

        public static IUnboundedLine AsUnboundedLine(this IPosition position, IDirection direction) => new UnboundedLine(position, direction);

        public static IUnboundedLine AsUnboundedLine(this IPosition position, IPosition positionToGoThrough) => new UnboundedLine(position, positionToGoThrough);

        public static IDirection AsDirectionTo(this IPosition from, IPosition to) => new Direction(from, to);

        public static IOrientedPlane AsOrientedPlane(this IPosition anchor, IOrientation orientation) => new OrientedPlane(anchor, orientation);

        #endregion
    }
}
