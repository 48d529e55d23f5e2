namespace Dravarix.Base.Geometry.Geometry2D;

public interface IR2CircleSegment
{
    IR2Position Center { get; }
    IR2Position StartPosition { get; }
    IR2Position EndPosition { get; }
    double Radius { get; }

    /// <summary>
    /// The distance of the position to the nearest point of the arc.
    /// </summary>
    double Distance(IR2Position position);
}
