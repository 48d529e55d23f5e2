/*
 * Models a line segment between two mutable endpoint positions and derives direction, length, end
 * planes and midpoint on each access instead of caching them. Distance, intersection and
 * containment queries sort a position by the planes through each endpoint and fall back to the
 * unbounded line through Start and End. A plane intersection counts only within 0.0001 of the
 * segment. Nearest-point queries clamp a projection parameter to the segment ends.
 */
using System;
using System.Globalization;
using System.Windows.Media.Media3D;

namespace Dravarix.Base.Geometry;

public class BoundedLine : IBoundedLine, ILineLike
{
    public BoundedLine(IPosition start, IPosition end)
    {
        Start = start;
        End = end;
    }

    public IPosition Start { get; set; }

    public IPosition End { get; set; }

    public IDirection FallbackDirection { private get; set; }

    public IDirection Direction
    {
        get
        {
            // Interface operands compare by reference, so FallbackDirection is used only when both
            // properties hold the same object, and it is null if never set; distinct but equal
            // positions reach new Direction, which yields (0,0,0).
            if (Start == End)
            {
                return FallbackDirection;
            }
            else
            {
                return new Direction(Start, End);
            }
        }
    }

    public double Length => Start.Distance(End);

    public IPlane PlaneAtStart => new Plane(Start, Direction);

    /// <summary>
    /// Both end-plane normals point into the segment: along Direction at Start, against it at End.
    /// </summary>
    public IPlane PlaneAtEnd => new Plane(End, Direction.Opposite());

    public IPosition GetPosition(double distance)
    {
        // Not clamped: distances beyond Length or below zero give points on the extended line.
        return Start.Offset(Direction, distance);
    }

    public IUnboundedLine ToUnboundedLine() => new UnboundedLine(Start, End);

    public override string ToString()
    {
        // Invariant culture keeps a dot as decimal separator regardless of the current locale.
        return string.Format(CultureInfo.InvariantCulture, "{0} to {1} (length={2})"
            , Start, End, Length);
    }

    public double Distance(IPosition position)
    {
        // Positions behind Start (non-negative distance against Direction) measure to Start,
        // positions beyond End measure to End, and the rest measure to the foot of the
        // perpendicular, found by cutting the unbounded line with a plane through the position.
        if (Start.DirectedDistance(Direction.Opposite(), position) >= 0)
        {
            return Start.Distance(position);
        }
        else if (End.DirectedDistance(Direction, position) >= 0)
        {
            return End.Distance(position);
        }
        else
        {
            var pointOnEndPlane = new Plane(position, Direction);
            return ToUnboundedLine().IntersectionOrNull(pointOnEndPlane).Distance(position);
        }
    }

    public double Distance(IUnboundedLine other)
    {
        if (other == null)
        {
            throw new ArgumentNullException(nameof(other));
        }
        else
        {
            return other.Distance(this);
        }
    }

    public double Distance(IPlane plane)
    {
        if (IntersectionOrNull(plane) == null)
        {
            // No hit within the segment means the plane misses it, so the nearer endpoint gives
            // the distance.
            return Math.Min(plane.Distance(Start), plane.Distance(End));
        }
        else
        {
            return 0;
        }
    }

    public bool Intersects(IPlane plane) => IntersectionOrNull(plane) != null;

    public IPosition IntersectionOrNull(IPlane plane)
    {
        var planeIntersection = ToUnboundedLine().IntersectionOrNull(plane);
        if (planeIntersection != null && Distance(planeIntersection) < 0.0001)
        {
            return planeIntersection;
        }

        return null;
    }

    public bool Contains(IPosition position) => Distance(position) < 0.0001;

    public IPosition NearestPointTo(IPosition position)
    {
        var start = Start.ToPoint();
        var diff = End.ToPoint() - start;
        var otherPoint = position.ToPoint();
        var projectedPositionDistance = VectorMath.UnnormalizedDistanceTowardsPoint(start, diff, otherPoint);
        // The result is used as a fraction of diff, 0 at Start and 1 at End; e.g. 0.4 on
        // (0,0,0)-(10,0,0) gives (4,0,0), while 1.3 clamps to End.
        if (projectedPositionDistance >= 0 && projectedPositionDistance <= 1)
        {
            // nearest point is on the segment
            var nearestPoint = start + diff * projectedPositionDistance;
            return nearestPoint.ToIPosition();
        }
        else
        {
            if (projectedPositionDistance > 1)
            {
                return End;
            }
            else
            {
                return Start;
            }
        }
    }

    public IPosition NearestPointTo(IUnboundedLine other)
    {
        var start = Start.ToPoint();
        var diff = End.ToPoint() - start;
        var otherStart = other.Start.ToPoint();
        var otherDiff = other.Direction.ToVector();
        // Same clamping as for a position, here applied to the parameter of the point nearest the
        // other line.
        var projectedPositionDistance = VectorMath.UnnormalizedDistanceTowardsLine(start, diff, otherStart, otherDiff);
        if (projectedPositionDistance >= 0 && projectedPositionDistance <= 1)
        {
            // nearest point is on the segment
            var nearestPoint = start + diff * projectedPositionDistance;
            return nearestPoint.ToIPosition();
        }

        else
        {
            if (projectedPositionDistance > 1)
            {
                return End;
            }
            else
            {
                return Start;
            }
        }
    }

    /// <summary>
    /// Componentwise midpoint, e.g. (0,0,0) and (2,4,6) give (1,2,3).
    /// </summary>
    public IPosition GetCenter() => new Position(
        (Start.X + End.X) / 2,
        (Start.Y + End.Y) / 2,
        (Start.Z + End.Z) / 2);
}
