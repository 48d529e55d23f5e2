using System.Collections.Generic;

namespace Dravarix.Habitus.Geometry.Curves;

public abstract class CurveSegment
{
    public Point2D Start { get; }

    public Point2D End { get; }

    public CurveSegment(Point2D start, Point2D end)
    {
        Start = start;
        End = end;
    }

    /// <summary>Break this curve segment up into linear segments, such that the angle between the tangent line at the starting point of each resulting segment and the tangent at the end point is no larger than <paramref name="angleToleranceDegrees" />.</summary>
    public abstract IEnumerable<LineSegmentWithNormals> Linearize(double angleToleranceDegrees);
}
