namespace Dravarix.Base.Geometry.Geometry2D;

public interface IR2CircleSegment
{
    IR2Position Center { get; }
    IR2Position StartPosition { get; }
    IR2Position EndPosition { get; }
    double Radius { get; }
}
