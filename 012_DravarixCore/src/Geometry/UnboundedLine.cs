using System.Globalization;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Dravarix.Core.Geometry;


using Dravarix.Base.Geometry;
/// <summary>
/// Represents a line with a start and a direction, i.e. no distinct end position.
/// </summary>
public static class UnboundedLineExtensions
{
    /// <summary>
    /// Returns the distance of a <paramref name="position"/> from this line, which may have the direction
    /// <see cref="IDirection"/> and the starting point this line's <see cref="IUnboundedLine.Start"/>.
    /// The distance is signed, so if the position is closer to the start point, the result is a negative value like -5,
    /// and a positive value if is closer to the point resulting from offsetting this line's start point by its
    /// direction normal.
    /// </summary>
    public static double DirectedDistance(this IUnboundedLine line, IPosition position)
    {
        // The offset's projection onto the direction is the length along the line: a position
        // ahead along the direction gives a positive value, a point before the start a negative one.
        return line.Start.DirectedDistance(line.Direction, position);
    }

    /// <summary>
    /// Returns the distance between lines still moving out towards their directions. See also
    /// <see cref="DirectedDistance(IUnboundedLine,IPosition)"/>
    /// </summary>
    public static double DirectedDistance(this IUnboundedLine line, IUnboundedLine otherLine) =>
        line.NearestPointTo(otherLine).DirectedDistance(line.Direction, otherLine.Start);
    
    /// <summary>
    /// Computes the orthographically projected line of this line onto the given plane along the plane's normal
    /// direction.
    /// </summary>
    /// <exception cref="ArgumentNullException">If either <paramref name="line"/> or <paramref name="plane"/> are null</exception>
    /// <exception cref="ArgumentException">If the plane's normal direction is parallel to this line's direction</exception>
    public static IUnboundedLine ProjectedOn(this IUnboundedLine line, IPlane plane)
    {
        if (line == null) 
            throw new ArgumentNullException(nameof(line));
        if (plane == null) 
            throw new ArgumentNullException(nameof(plane));
        if (line.Direction.IsSameOrOppositePml(plane.NormalDirection)) 
            throw new ArgumentException("The plane's normal direction is parallel to the line direction.", 
                                        nameof(plane));
        // The new start is the projected start; the direction is projected separately and stays a
        // unit vector.
        return new UnboundedLine(plane.NearestPointTo(line.Start), line.Direction.ProjectedOn(plane));
    }

    internal static IUnboundedLine ToILine(this Aveva.Core.Geometry.Line line) => 
        new UnboundedLine(line.Start.ToIPosition(), line.Direction.ToIDirection());
    
    internal static Aveva.Core.Geometry.Line ToPdms(this IUnboundedLine line) =>
        Aveva.Core.Geometry.Line.Create(line.Start.ToPdmsPosition(), line.Direction.ToPdmsDirection());
}

public class UnboundedLine : IUnboundedLine
{
    public UnboundedLine(IPosition start, IDirection direction)
    {
        Start = start;
        Direction = direction;
    }

    public UnboundedLine(IPosition start, IPosition through) : this(start, new Direction(start, through))
    {
    }

    public IPosition Start { get; set; }
    public IDirection Direction { get; }

    IPlane ILineLike.PlaneAtStart => new Plane(Start, Direction);
    /// <summary>
    /// There is no end, so both planes sit at Start and face opposite ways.
    /// </summary>
    IPlane ILineLike.PlaneAtEnd => new Plane(Start, Direction.Opposite());

    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0} to {1}", Start, Direction);
    
    public bool Intersects(IPlane plane)
    {
        var intersection = IntersectionOrNull(plane);
        return intersection != null;
    }

    public IPosition? IntersectionOrNull(IPlane plane)
    {
        var normal = plane.NormalDirection.ToVector();
        var startPt = Start.ToPoint();
        var offsetVector = startPt - plane.AnchorPosition.ToPoint();
        var dotProduct = Vector3D.DotProduct(normal, Direction.ToVector());
        // A direction lying in the plane never meets it, and this exact check returns null, even
        // when the line lies within the plane.
        if (dotProduct == 0) return null;
        // s is the signed distance along the direction to the plane, negative for a plane behind
        // the start; the offset's part along the normal is the start's displacement from the plane.
        var s = -Vector3D.DotProduct(offsetVector, normal) / dotProduct;
        var point = Point3D.Add(startPt, Vector3D.Multiply(s, Direction.ToVector()));
        return point.ToIPosition();
    }

    public double Distance(IPosition position)
    {
        var pdmsLine = this.ToPdms();
        var pdmsPosition = position.ToPdmsPosition();
        return pdmsLine.Distance(pdmsPosition);
    }

    public double Distance(IUnboundedLine other)
    {
        if (other == null) throw new ArgumentNullException(nameof(other));
        
        return other.Distance(NearestPointTo(other));
    }

    public double Distance(IPlane plane)
    {
        var intersection = IntersectionOrNull(plane);
        return intersection != null ? 0 : plane.Distance(Start);
    }

    public IPosition NearestPointTo(IUnboundedLine other)
    {
        var startPt = Start.ToPoint();
        // The end point is one unit step along the direction, so the sector is measured in
        // direction lengths and is not clamped.
        var endPt = Start.Offset(Direction).ToPoint();
        var outPt = other.Start.ToPoint();
        var vec = endPt - startPt;
        var dir = other.Direction.ToVector();
        var sector = VectorMath.UnnormalizedDistanceTowardsLine(startPt, vec, outPt, dir);
        if (double.IsNaN(sector))
            sector = 0;
        var point = Point3D.Add(startPt, Vector3D.Multiply(sector, vec));
        return point.ToIPosition();
    }

    public IPosition NearestPointTo(IPosition position)
    {
        var startPt = Start.ToPoint();
        var outPt = position.ToPoint();
        // Unlike the bounded version, any sector is kept, so nearest points behind the start are
        // allowed.
        var vec = Start.Offset(Direction).ToPoint() - startPt; // points to limit
        var sector = VectorMath.UnnormalizedDistanceTowardsPoint(startPt, vec, outPt);
        var point = Point3D.Add(startPt, Vector3D.Multiply(sector, vec));
        return point.ToIPosition();
    }

    public IBoundedLine ToBounded(double length) =>
        new BoundedLine(Start, Start.Offset(Direction, length));
}
