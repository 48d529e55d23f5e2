namespace Dravarix.Base.Geometry.Geometry2D;

/// <summary>
/// A line segment in the plane.
/// </summary>
public interface IR2Line
{
    IR2Position Start { get; }
    IR2Position End { get; }

    /// <summary>
    /// The distance of the position to the nearest point of the segment.
    /// </summary>
    double Distance(IR2Position position);
}
