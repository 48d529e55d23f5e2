using System;
using System.Windows.Media.Media3D;

namespace Dravarix.Base.Geometry
{
    internal class OrientedPlane : IOrientedPlane, IPlane
    {
        public OrientedPlane(IPosition anchor, IOrientation orientation)
        {
            AnchorPosition = anchor ?? throw new ArgumentNullException(nameof(anchor));
            Orientation = orientation ?? throw new ArgumentNullException(nameof(orientation));
        }

        public OrientedPlane(IPosition anchor, IDirection fixedDirection, IPosition endOfOtherDirection)
        {
            AnchorPosition = anchor;
            Orientation = OrientationFactory.CreateWithXY(fixedDirection,
                new Direction(anchor, endOfOtherDirection));
        }

        public IPosition AnchorPosition { get; }

        public IOrientation Orientation { get; }

        public IDirection NormalDirection => Orientation.Z;

        public bool Contains(IPosition position)
        {
            return DistanceSquared(position) < 0.00000001;
        }

        public bool Contains(IBoundedLine line)
        {
            return Contains(line.Start) && Contains(line.End);
        }

        /// <summary>
        /// Calculates the unsigned distance between this position and the other position, that
        /// is the unsigned distance to the position when projected on the normal of
        /// this plane anchored at this position.
        /// </summary>
        /// <param name="position">Another point on the same plane or on another plane.</param>
        public double Distance(IPosition position)
        {
            return Math.Sqrt(DistanceSquared(position));
        }

        /// <summary>
        /// Calculates the unsigned squared distance between this position and the other position, that
        /// is the squared unsigned distance to the position when projected on the normal of
        /// this plane anchored at this position. Avoiding a Togt to calculate the actual distance,
        /// this is preferable in some cases.
        /// </summary>
        /// <param name="position">Another point on the same plane or on another plane.</param>
        public double DistanceSquared(IPosition position)
        {
            var start = AnchorPosition.ToPoint();
            var diff = NormalDirection.ToVector();
            var otherPoint = position.ToPoint();
            var t = VectorMath.UnnormalizedDistanceTowardsPoint(start, diff, otherPoint);
            if (!VectorMath.IsFinite(t))
            {
                return (otherPoint - start).LengthSquared;
            }
            return (t * t) * diff.LengthSquared; // no need to divide again when calculating the surf sqrd dist
        }

        public IPosition NearestPointTo(IPosition position)
        {
            var line = new UnboundedLine(position, NormalDirection);
            return line.IntersectionOrNull(this);
        }
    }
}
