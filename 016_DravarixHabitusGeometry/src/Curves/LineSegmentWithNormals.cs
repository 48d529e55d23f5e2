/*
 * A straight segment that carries a normal vector at each end. ArcSegment.Linearize produces these
 * so that later steps keep the curve's normals.
 */
using System.Collections.Generic;

namespace Dravarix.Habitus.Geometry.Curves;

public class LineSegmentWithNormals : LineSegment
{
    public Vector2D NormalAtStart { get; }

    public Vector2D NormalAtEnd { get; }

    public LineSegmentWithNormals(Point2D start, Vector2D normalAtStart, Point2D end, Vector2D normalAtEnd)
        : base(start, end)
    {
        NormalAtStart = normalAtStart;
        NormalAtEnd = normalAtEnd;
    }

    public override IEnumerable<LineSegmentWithNormals> Linearize(double angleToleranceDegrees)
    {
        // It is already linear, so it returns itself whatever the tolerance is.
        yield return this;
    }

    public override string ToString() => $"line from {Start} (normal {NormalAtStart}) to {End} (normal {NormalAtEnd})";
}
