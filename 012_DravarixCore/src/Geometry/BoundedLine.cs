/*
 * Models a straight segment between two settable positions and answers geometric queries on it.
 * Direction, Length and the end planes are recomputed from Start and End on every read, so moving
 * an end updates all of them at once. Distances to positions and plane intersections are handed to
 * the line built by ToPdms. Nearest-point queries run on WPF Point3D and Vector3D values and clamp
 * the result to the segment. Signed distances go through ToUnboundedLine, which drops the end
 * bound.
 */
using System.Globalization;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Dravarix.Core.Geometry;

using Dravarix.Base.Geometry;
/// <summary>
/// Represents a line with a start and an end, i.e. distinct positions.
/// </summary>
/// <see cref="Line"/>
public static class BoundedLineExtensions
{
    /// <inheritdoc cref="UnboundedLineExtensions.DirectedDistance(IUnboundedLine,IPosition)"/>
    public static double DirectedDistance(this IBoundedLine line, IPosition position)
    {
        // The end bound is dropped here, so the result is not limited to the range 0 to Length.
        var pdmsPosition = line.ToUnboundedLine().DirectedDistance(position);
        return pdmsPosition;
    }
    
    /// <inheritdoc cref="UnboundedLineExtensions.DirectedDistance(IUnboundedLine,IUnboundedLine)"/>
    public static double DirectedDistance(this IBoundedLine boundedLine, IUnboundedLine otherLine)
    {
        return boundedLine.ToUnboundedLine().DirectedDistance(otherLine);
    }
    
    /// <summary>
    /// Both ends are replaced by their nearest points on the plane. The parallel check comes first
    /// because such a line would collapse onto a single point.
    /// </summary>
    public static IBoundedLine ProjectedOn(this IBoundedLine line, IPlane plane)
    {
        if (line == null)
            throw new ArgumentNullException(nameof(line));
        if (plane == null)
            throw new ArgumentNullException(nameof(plane));
        if (line.Direction.IsSameOrOppositePml(plane.NormalDirection))
            throw new ArgumentException("The plane's normal direction is parallel to the line direction.", 
                                        nameof(plane));
        return new BoundedLine(plane.NearestPointTo(line.Start), plane.NearestPointTo(line.End));
    }

    /// <summary>
    /// Returns the length of the <paramref name="position"/> vector on this line's direction vector. The value is then
    /// normalized by dividing it with <see cref="IBoundedLine.Length"/> and clamped into the interval 0 to 1.
    /// </summary>
    public static double GetProportionalDistanceOrBorder(this IBoundedLine line, IPosition position)
    {
        // A degenerate segment returns 0 before the division. Example: with length 10, a directed
        // distance of 4 gives 0.4, 15 gives 1 and -3 gives 0.
        var length = line.Length;
        if (length == 0)
            return 0;
        var directed = line.Start.DirectedDistance(line.Direction, position);
        return Math.Max(0, Math.Min(1, directed / length));
    }

    /// <summary>
    /// Converts the external Line type through its Start and End; ToPdms below converts back.
    /// </summary>
    internal static IBoundedLine ToILine(this Aveva.Core.Geometry.Line line) => 
        new BoundedLine(line.Start.ToIPosition(), line.End.ToIPosition());
    
    internal static Aveva.Core.Geometry.Line ToPdms(this IBoundedLine line) =>
        Aveva.Core.Geometry.Line.Create(line.Start.ToPdmsPosition(), line.End.ToPdmsPosition());
}

public class BoundedLine : IBoundedLine
{
    public IPosition Start { get; set; }
    public IPosition End { get; set; }
    
    /// <summary>
    /// Write-only, and null until assigned. Direction reads it only when Start and End are the same
    /// reference.
    /// </summary>
    public IDirection FallbackDirection { private get; set; }

    public BoundedLine(IPosition start, IPosition end)
    {
        Start = start;
        End = end;
    }

    public IDirection Direction
    {
        get
        {
            // == on interface-typed values compares references. Two distinct positions with equal
            // coordinates therefore reach the Direction constructor, which yields (0,0,0) for a
            // zero length.
            if (Start == End)
                return FallbackDirection;
            IDirection dir = new Direction(Start, End);
            return dir;
        }
    }
    public double Length => Start.Distance(End);

    public IPosition GetPosition(double distance)
    {
        // The offset follows the current Direction with no clamping to Length.
        return Start.Offset(Direction, distance);
    }

    public IPlane PlaneAtStart => new Plane(Start, Direction);
    /// <summary>
    /// Both end planes get normals pointing along the segment toward its other end.
    /// </summary>
    public IPlane PlaneAtEnd => new Plane(End, Direction.Opposite());

    public IUnboundedLine ToUnboundedLine() => new UnboundedLine(Start, End);

    public override string ToString() =>
        string.Format(CultureInfo.InvariantCulture, "{0} to {1} (length={2})", Start,
                      End, Length);
    public double Distance(IPosition position)
    {
        var pdmsLine = this.ToPdms();
        var pdmsPosition = position.ToPdmsPosition();
        return pdmsLine.Distance(pdmsPosition);
    }

    public double Distance(IUnboundedLine other)
    {
        if (other == null) 
            throw new ArgumentNullException(nameof(other));
        // Delegates to the other line's Distance, passing this segment.
        return other.Distance(this);
    }

    public double Distance(IPlane plane)
    {
        // Zero when the segment crosses the plane. Otherwise it is the closer endpoint's distance,
        // because along a segment that misses a plane the distance is smallest at one of its ends.
        var intersection = IntersectionOrNull(plane);
        return intersection != null 
            ? 0 
            : new[] { plane.Distance(Start), plane.Distance(End)}.Min();
    }

    public bool Intersects(IPlane plane) => IntersectionOrNull(plane) != null;
    
    public IPosition? IntersectionOrNull(IPlane plane)
    {
        var pdmsPosition = this.ToPdms().Intersection(plane.ToPdmsPlane());
        var position = pdmsPosition.ToIPositionOrNull();
        // The intersection is kept only if it lies within 0.0001 of this segment as measured by
        // Distance. If not, or if the conversion yields no position, null is returned.
        return position != null && Distance(position) < 0.0001 
            ? position
            : null;
    }

    public bool Contains(IPosition position)
    {
        var pdmsPosition = this.ToPdms().IsOnLine(position.ToPdmsPosition());
        return pdmsPosition;
    }

    public IPosition NearestPointTo(IPosition position)
    {
        var startPt = Start.ToPoint();
        var endPt = End.ToPoint();
        var outPt = position.ToPoint();
        var vec = endPt - startPt;
        // sector scales vec from Start, so 0 is Start, 0.5 the midpoint and 1 End. Values above 1
        // return End. Values below 0 return Start, and so does NaN, since both comparisons fail
        // for it.
        var sector = VectorMath.UnnormalizedDistanceTowardsPoint(startPt, vec, outPt);
        if (0 <= sector && sector <= 1) 
        {
            var point = Point3D.Add(startPt, Vector3D.Multiply(sector, vec));
            return point.ToIPosition();
        }
        return sector > 1 
            ? End 
            : Start;
    }
    
    public IPosition NearestPointTo(IUnboundedLine other)
    {
        var startPt = Start.ToPoint();
        var endPt = End.ToPoint();
        var outPt = other.Start.ToPoint();
        var vec = endPt - startPt;
        var dir = other.Direction.ToVector();
        // Same clamping as for a position, but sector comes from the closest approach to the other
        // line through its Start and Direction.
        var sector = VectorMath.UnnormalizedDistanceTowardsLine(startPt, vec, outPt, dir);
        if (0 <= sector && sector <= 1) 
        {
            var point = Point3D.Add(startPt, Vector3D.Multiply(sector, vec));
            return point.ToIPosition();
        }
        return sector > 1 
            ? End 
            : Start;
    }

    /// <summary>
    /// Example: (0,0,0) to (2,4,6) gives (1,2,3).
    /// </summary>
    public IPosition GetCenter() => new Position((Start.X + End.X) / 2, 
                                                          (Start.Y + End.Y) / 2, 
                                                          (Start.Z + End.Z) / 2);
}

/// <summary>
/// Extension methods for <see cref="ILineLike"/>
/// </summary>
public static class ILineLikeExtensions
{
    /// <summary>
    /// Converts this linelike geometry into an <see cref="Aveva.Core.Geometry.Line"/>. Currently, only
    /// <see cref="BoundedLine"/> and <see cref="UnboundedLine"/> are supported.
    /// </summary>
    public static Aveva.Core.Geometry.Line ToPdms(this ILineLike linelike)
    {
        // IBoundedLine is tested first, so a type implementing both interfaces converts as a
        // bounded line.
        if (linelike is IBoundedLine boundedLine)
            return boundedLine.ToPdms();

        if (linelike is IUnboundedLine unboundedLine)
            return unboundedLine.ToPdms();

        throw new NotSupportedException("Could not find a proper method to obtain a PdmsLine");
    }
}
