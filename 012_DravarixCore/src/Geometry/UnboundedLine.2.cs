/*
 * Represents an infinite line as a start position and a direction, with extensions that convert to
 * and from the host's Line and measure signed distances along it. Intersections and nearest points
 * are computed with WPF vectors using the VectorMath parameter. When the direction makes that
 * parameter non-finite, they fall back to Start. Point distance and containment are delegated to
 * the host Line.
 */
using System;
using System.Globalization;
using System.Windows.Media.Media3D;

using Aveva.Core.Geometry;

namespace Dravarix.Core.Geometry
{
    public static class UnboundedLineExtensions
    {
        /// <summary>
        /// When the host line has no start, its nearest point to a default-created host position is
        /// used as the start.
        /// </summary>
        internal static IUnboundedLine ToIUnboundedLine(this Line unboundedLine)
            => new UnboundedLine(unboundedLine.Start?.ToIPosition() ?? unboundedLine.NearestPoint(Aveva.Core.Geometry.Position.Create()).ToIPosition(),
                                  unboundedLine.Direction().ToIDirection());

        internal static IUnboundedLine ToIUnboundedLineOrNull(this Line unboundedLine)
            => unboundedLine?.ToIUnboundedLine();

        internal static Aveva.Core.Geometry.Line ToPdms(this IUnboundedLine unboundedLine)
            => Line.Create(unboundedLine.Direction.ToPdmsDirection(), unboundedLine.Start.ToPdmsPosition());

        /// <summary>
        /// Signed distance from Start to the position's projection, positive in Direction.
        /// </summary>
        public static double DirectedDistance(this IUnboundedLine unboundedLine, IPosition position)
            => unboundedLine.Start.DirectedDistance(unboundedLine.Direction, position);

        /// <summary>
        /// Signed place along this line of its point nearest to the other line.
        /// </summary>
        public static double DirectedDistance(this IUnboundedLine unboundedLine, IUnboundedLine otherLine)
            => unboundedLine.DirectedDistance(unboundedLine.NearestPointTo(otherLine));

        public static double DirectedDistance(this IUnboundedLine unboundedLine, IBoundedLine otherLine)
            => unboundedLine.DirectedDistance(unboundedLine.NearestPointTo(otherLine));

        public static IUnboundedLine ProjectedOn(this IUnboundedLine line, IPlane plane)
        {
            if (line == null)
                throw new ArgumentNullException(nameof(line));
            if (plane == null)
                throw new ArgumentNullException(nameof(plane));

            // Start is replaced by the plane's nearest point to it, and the direction by its
            // projection onto the plane.
            return new UnboundedLine(plane.NearestPointTo(line.Start), line.Direction.ProjectedOn(plane));
        }
    }

    public class UnboundedLine : IUnboundedLine, ILineLike
    {
        /// <summary>
        /// Start and Direction are settable, so a line can be moved or turned in place; every
        /// holder of the same instance sees the change.
        /// </summary>
        public IPosition Start { get; set; }

        public IDirection Direction { get; set; }

        public UnboundedLine(IPosition position, IDirection direction)
        {
            Start = position;
            Direction = direction;
        }

        public UnboundedLine(IPosition start, IPosition endForDirection)
        {
            Start = start;
            Direction = new Direction(start, endForDirection);
        }

        public IUnboundedLine ToUnboundedLine() => this;

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} in direction {1}", Start, Direction);
        }

        /// <summary>
        /// Offset normalizes Direction, so distance is in model units whatever the direction's
        /// length; negative values go backwards.
        /// </summary>
        public IPosition GetPosition(double distance) => Start.Offset(Direction, distance);

        public double Distance(IPosition position)
        {
            Line pdmsLine = this.ToPdms();
            Aveva.Core.Geometry.Position pdmsPos = position.ToPdmsPosition();

            return pdmsLine.Distance(pdmsPos);
        }

        public double Distance(IBoundedLine other)
        {
            if (other == null)
                throw new ArgumentNullException(nameof(other));

            // Takes this line's point nearest to the segment, then measures from the segment to
            // that point.
            return other.Distance(this.NearestPointTo(other));
        }

        public double Distance(IUnboundedLine other)
        {
            if (other == null)
                throw new ArgumentNullException(nameof(other));

            return other.Distance(this.NearestPointTo(other));
        }

        /// <summary>
        /// A line that crosses the plane has distance zero. A parallel line keeps a constant
        /// distance, so Start represents all of its points.
        /// </summary>
        public double Distance(IPlane plane)
        {
            var ints = this.IntersectionOrNull(plane);
            if (ints == null)
            {
                return plane.Distance(this.Start);
            }
            return 0;
        }

        public bool Intersects(IPlane plane)
        {
            Vector3D lineDir = Dravarix.Core.Geometry.DirectionExtensions.ToVector(Direction);
            Vector3D planeNormal = Dravarix.Core.Geometry.DirectionExtensions.ToVector(plane.NormalDirection);

            // Exact zero test: only a direction exactly parallel to the plane counts as not
            // intersecting.
            return Vector3D.DotProduct(lineDir, planeNormal) != 0;
        }

        public IPosition IntersectionOrNull(IPlane plane)
        {
            Vector3D lineDir = Dravarix.Core.Geometry.DirectionExtensions.ToVector(Direction);
            Vector3D planeNormal = Dravarix.Core.Geometry.DirectionExtensions.ToVector(plane.NormalDirection);

            Point3D lineOri = Start.ToPoint();
            Point3D planeOri = plane.AnchorPosition.ToPoint();

            double denominator = Vector3D.DotProduct(lineDir, planeNormal);

            //Check for parallel
            if (denominator == 0)
            {
                return null;
            }

            // t is in multiples of lineDir. For example, with start (0,0,0), direction (1,0,0) and
            // a plane through (5,0,0) with normal (2,0,0), t = 10 / 2 = 5, giving (5,0,0); neither
            // vector needs unit length.
            double distance = Vector3D.DotProduct(planeOri - lineOri, planeNormal) / denominator;

            Point3D intersection = lineOri + (distance * lineDir);
            return intersection.ToIPosition();
        }

        public IPosition NearestPointTo(IBoundedLine other)
            => this.NearestPointTo(other.NearestPointTo(this));

        public bool Contains(IPosition position)
        {
            Line pdmsLine = this.ToPdms();
            Aveva.Core.Geometry.Position pdmsPos = position.ToPdmsPosition();

            return pdmsLine.IsOnLine(pdmsPos);
        }

        public IPosition NearestPointTo(IPosition position)
        {
            Point3D lineOri = Start.ToPoint();
            Point3D point = position.ToPoint();
            Vector3D lineDir = Dravarix.Core.Geometry.DirectionExtensions.ToVector(Direction);

            double distance = lineOri.UnnormalizedDistanceTowardsPoint(in lineDir, in point);
            if (distance.IsFinite())
            {
                Point3D nearestPointOnLine = lineOri + (distance * lineDir);
                return nearestPointOnLine.ToIPosition();
            }
            else
            {
                // A zero direction makes the parameter non-finite, so Start is returned.
                return Start;
            }
        }

        public IPosition NearestPointTo(IUnboundedLine other)
        {
            Point3D lineOri = Start.ToPoint();
            Point3D otherLineOri = other.Start.ToPoint();
            Vector3D lineDir = Dravarix.Core.Geometry.DirectionExtensions.ToVector(Direction);
            Vector3D otherLineDir = DirectionExtensions.ToVector(other.Direction);

            // Closest point on this line to the other line; parallel lines give NaN and fall back
            // to Start.
            double distance = lineOri.UnnormalizedDistanceTowardsLine(in lineDir, in otherLineOri, in otherLineDir);

            if (distance.IsFinite())
            {
                Point3D nearestPointOnLine = lineOri + (distance * lineDir);
                return nearestPointOnLine.ToIPosition();
            }
            else
            {
                return Start;
            }
        }
    }
}
