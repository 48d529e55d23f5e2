/*
 * A segment between two positions whose Distance projects the point onto the segment's line,
 * clamps it to the ends, and measures to that nearest point.
 */
using System;

namespace Dravarix.Base.Geometry.Geometry2D;

public class R2Line : IR2Line
{
    public R2Line(IR2Position start, IR2Position end)
    {
        Start = start;
        End = end;
    }

    public IR2Position Start { get; }

    public IR2Position End { get; }

    public double Distance(IR2Position position)
    {
        var dx = End.X - Start.X;
        var dy = End.Y - Start.Y;
        var lengthSquared = dx * dx + dy * dy;
        // t is the projection's fraction along the segment, clamped to 0..1; a zero-length segment
        // uses t = 0, the start. For example, from (0,0) to (10,0), the point (15,3) gives t =
        // 1.5, clamped to 1, so the distance is 3.
        var t = lengthSquared == 0 ? 0 : Math.Max(0, Math.Min(1, ((position.X - Start.X) * dx + (position.Y - Start.Y) * dy) / lengthSquared));
        return position.Distance(new R2Position(Start.X + t * dx, Start.Y + t * dy));
    }
}
