/*
 * Models an unbounded plane stored as an anchor point plus a normal direction, which need not be
 * unit length. Distance to a point is the squared projection of the offset onto the normal,
 * divided by the normal's squared length. Containment tests and nearest-point queries are built on
 * that squared distance.
 */
using System;
using System.Windows.Media.Media3D;

namespace Dravarix.Base.Geometry
{
    /// <summary>
    /// Unbounded plane
    /// </summary>
    public class Plane : IPlane
    {
        public Plane(IPosition anchor, IDirection normalDirection)
        {
            AnchorPosition = anchor;
            NormalDirection = normalDirection;
        }

        /// <summary>
        /// The normal comes from the two in-plane directions, so these directions must not be
        /// parallel for the plane to be well defined.
        /// </summary>
        public Plane(IPosition anchor, IDirection firstDir, IDirection secondDir)
        {
            AnchorPosition = anchor;
            NormalDirection = firstDir.Orthogonal(secondDir);
        }

        /// <summary>
        /// Both directions run from the anchor to the given points, so the three points must not
        /// lie on one line.
        /// </summary>
        public Plane(IPosition anchor, IPosition endOfFirstDirection, IPosition endOfSecondDirection) : this(anchor, new Direction(anchor, endOfFirstDirection), new Direction(anchor, endOfSecondDirection))
        {
        }

        public IPosition AnchorPosition { get; }
        public IDirection NormalDirection { get; }

        /// <summary>
        /// A squared threshold of 1e-08 means points closer than 1e-4 units count as lying on the
        /// plane.
        /// </summary>
        public bool Contains(IPosition position) => (DistanceSquared(position) < 1e-08);

        public bool Contains(IBoundedLine line) => Contains(line.Start) && Contains(line.End);

        public double Distance(IPosition position) => Math.Sqrt(DistanceSquared(position));

        public double DistanceSquared(IPosition position)
        {
            Point3D anchor = AnchorPosition.ToPoint();
            Vector3D normal = NormalDirection.ToVector();
            Point3D compare = position.ToPoint();
            double nlengthsquared = normal.LengthSquared;
            // This is dot(compare - anchor, normal) / |normal|², so for a zero normal it becomes
            // NaN or infinite.
            double lengthUnnormalized = anchor.UnnormalizedDistanceTowardsPoint(normal, compare);
            double result;
            if (lengthUnnormalized.IsFinite())
            {
                // dot product can not include inf => works
                result = lengthUnnormalized * lengthUnnormalized * nlengthsquared;
            }
            else
            {
                // our normal is 0 => distance is the cartesian distance to the singular plane position
                result = (compare - anchor).LengthSquared;
            }
            return result;
        }

        /// <summary>
        /// The probe line runs along the normal, so its intersection with the plane exists unless
        /// the normal has zero length.
        /// </summary>
        public IPosition NearestPointTo(IPosition position) => new UnboundedLine(position, NormalDirection).IntersectionOrNull(this);

        public static IPlane Horizontal { get; } = new Plane(Position.Origin, Direction.Up);
    }
}
