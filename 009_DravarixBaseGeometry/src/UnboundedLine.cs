using System;
using System.Globalization;
using System.Windows.Media.Media3D;

namespace Dravarix.Base.Geometry
{
    /// <summary>
    /// A geometric line defined by position and direction
    /// </summary>
    public class UnboundedLine : IUnboundedLine, ILineLike
    {
        public UnboundedLine(IPosition position, IDirection direction)
        {
            Start = position;
            Direction = direction;
        }

        public UnboundedLine(IPosition start, IPosition endForDirection)
        {
            Start = start;
            Direction = start.AsDirectionTo(endForDirection);
        }

        /// <summary>
        /// A point on the line
        /// </summary>
        public IPosition Start { get; set; }
        /// <summary>
        /// In which direction the line goes
        /// </summary>
        public IDirection Direction { get; set; }

        public IUnboundedLine ToUnboundedLine() => this;

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0} in direction {1}", Start, Direction);

        /// <summary>
        /// Gives the position along a line still having given a distance from its start
        /// </summary>
        public IPosition GetPosition(double distance) => Start.Offset(Direction, distance);

        /// <summary>
        /// Gives the distance of a position to this line
        /// Distance cannot distinguish between position and Direction, so the distance is always positive
        /// Consider using DirectedDistance() to keep direction into account (can be negative then)
        /// </summary>
        public double Distance(IPosition position) => IntersectionOrNull(new Plane(position, Direction)).Distance(position);

        /// <summary>
        /// The smallest non-negative distance over all possible endpoints along the line-segments
        /// </summary>
        public double Distance(IBoundedLine other) => other != null
                ? other.Distance(NearestPointTo(other))
                : throw new ArgumentNullException(nameof(other));

        public double Distance(IUnboundedLine other) => other != null
                ? other.Distance(NearestPointTo(other))
                : throw new ArgumentNullException(nameof(other));

        public double Distance(IPlane plane) => IntersectionOrNull(plane) != null ? 0 : plane.Distance(Start);

        /// <summary>
        /// Is this line intersected by the plane?
        /// A line intersects a plane if the direction of the line is not perpendicular of the normal.
        /// </summary>
        /// <param name="plane">The plane to check if it intersects with the line.</param>
        /// <returns>
        /// <see langword="true" /> if the plane intersects this line; otherwise, <see langword="false" />.
        /// </returns>
        public bool Intersects(IPlane plane)
        {
            Vector3D directionOfLine = this.Direction.ToVector();
            Vector3D normalOfPlane = plane.NormalDirection.ToVector();

            // Projection of our direction on plane normal is 0
            // => direction is perpendicular
            // => no intersection
            return Vector3D.DotProduct(directionOfLine, normalOfPlane) != 0;
        }

        public IPosition IntersectionOrNull(IPlane plane)
        {
            Vector3D directionOfLine = this.Direction.ToVector();
            Vector3D normalOfPlane = plane.NormalDirection.ToVector();

            Point3D thisPosition = this.Start.ToPoint();
            Point3D planePosition = plane.AnchorPosition.ToPoint();

            // dot(thisDir, normal) != 0
            // => direction not in plane: we will find an intersection
            // else we're parallel
            double subOfDirections = Vector3D.DotProduct(directionOfLine, normalOfPlane);
            if (subOfDirections == 0)
            {
                return null; // parallel or in the same plane
            }

            // solve for a point in this line and 'plane' plane:
            // anchorPlane + r * normalPlane = anchorThis + lambda *normalThis
            // first we multiply with normalPlane to get the projection onto i.e. the difference between the planes,
            // then we multiply with normalThis to normalize it - gets us the actual travel instead of length
            double movementFactorLambda = Vector3D.DotProduct(planePosition - thisPosition, normalOfPlane) / subOfDirections;

            // using one of them, we can get the interception-position
            thisPosition += movementFactorLambda * directionOfLine;
            return thisPosition.ToIPosition();
        }

        /// <summary>
        /// Gets the position on this line-segment, that is closest to the given line-segment
        /// </summary>
        public IPosition NearestPointTo(IBoundedLine other) => this.NearestPointTo(other.NearestPointTo(this));

        public bool Contains(IPosition position) => this.Distance(position) < 0.0001;

        /// <summary>
        /// Gets the position on this line, that is closest to the given position
        /// </summary>
        public IPosition NearestPointTo(IPosition position)
        {
            Point3D thisPosition = Start.ToPoint();
            Point3D otherPosition = position.ToPoint();
            Vector3D normalOfThis = this.Direction.ToVector();
            double factorLambda = thisPosition.UnnormalizedDistanceTowardsPoint(normalOfThis, otherPosition);
            if (factorLambda.IsFinite())
            {
                // dot product can not include inf => works
                return (thisPosition + factorLambda * normalOfThis).ToIPosition();
            }
            else
            {
                // our direction is 0 => distance is the cartesian distance to the singular start position
                return this.Start;
            }
        }

        /// <summary>
        /// Gets the position on this line, that is closest to the given line
        /// </summary>
        public IPosition NearestPointTo(IUnboundedLine other)
        {
            Point3D thisPosition = this.Start.ToPoint();
            Point3D otherPosition = other.Start.ToPoint();
            Vector3D normalOfThis = this.Direction.ToVector();
            Vector3D normalOfOther = other.Direction.ToVector();
            double factorLambda = thisPosition.UnnormalizedDistanceTowardsLine(normalOfThis, otherPosition, normalOfOther);
            if (factorLambda.IsFinite())
            {
                // dot product can not include inf => works
                return (thisPosition + factorLambda * normalOfThis).ToIPosition();
            }
            else
            {
                // our direction is 0 => distance is the cartesian distance to the singular start position
                return this.Start;
            }
        }
    }
}
