namespace Dravarix.Base.Geometry.Geometry2D;

/// <summary>
/// A direction in the plane. Turns and angles go the way of a turn about <see cref="Direction.Down"/>.
/// </summary>
public interface IR2Direction
{
    double X { get; }
    double Y { get; }

    IR2Direction Opposite();

    /// <summary>
    /// This direction turned by 90 degrees.
    /// </summary>
    IR2Direction Orthogonal();

    /// <summary>
    /// The angle in degrees, 0 to 360, by which this direction turns to reach the other.
    /// </summary>
    double AntiClockwiseAngle(IR2Direction other);

    IDirection ToR3();
}
