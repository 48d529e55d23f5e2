/*
 * Turns a closed ring of vertices with optional fillet radii into a connected chain of curve
 * segments. Each vertex is paired with its two neighbours, wrapping around, and becomes either a
 * fillet arc or a zero-length line at the vertex. The main loop then bridges the gaps between
 * consecutive corner pieces with straight lines, drops zero-length pieces, and closes the ring
 * back to the first start point.
 */
using System.Collections.Generic;
using System.Linq;

using XYZ = System.ValueTuple<Dravarix.Habitus.Geometry.Curves.PositionWithFillet, Dravarix.Habitus.Geometry.Curves.PositionWithFillet, Dravarix.Habitus.Geometry.Curves.PositionWithFillet>;

namespace Dravarix.Habitus.Geometry.Curves;

public static class ClosedCurves
{
    private const double EpsilonSquared = 1e-06;

    public static IEnumerable<CurveSegment> ToCurveSegments(this IEnumerable<PositionWithFillet> vertices)
    {
        // For A..E the triples are (A,B,C), (B,C,D), (C,D,E), (D,E,A), (E,A,B), so each vertex is
        // the middle element once, starting with B. With fewer than two vertices no triples form
        // and the result is empty.
        var segments = vertices
            .RepeatFirstTwo()
            .MovingTripples((a, b, c) => new XYZ(a, b, c))
            .Select(tri =>
            {
                var (prev, current, next) = tri;
                return CornerCurve(prev.Position, current, next.Position);
            });

        // These are placeholders only; the first corner piece overwrites both.
        var startPoint = new Point2D(0, 0);
        var currentPoint = new Point2D(0, 0);

        var isFirst = true;
        foreach (var cc in segments)
        {
            if (isFirst)
            {
                startPoint = currentPoint = cc.Start;
                isFirst = false;
            }

            // Points closer than 1e-3 (the square root of EpsilonSquared) count as joined, so no
            // sliver line is emitted.
            if (currentPoint.DistanceSquared(cc.Start) > EpsilonSquared)
            {
                yield return new LineSegment(currentPoint, cc.Start);
                currentPoint = cc.Start;
            }

            // Sharp corners have Start equal to End, so they only move currentPoint and emit no
            // segment.
            if (cc.Start.DistanceSquared(cc.End) > EpsilonSquared)
            {
                yield return cc;
                currentPoint = cc.End;
            }
        }

        // This closes the ring from the last emitted end back to the first corner's start.
        if (currentPoint.DistanceSquared(startPoint) > EpsilonSquared)
        {
            yield return new LineSegment(currentPoint, startPoint);
        }
    }

    /// <summary>
    /// The neighbour directions are passed relative to the corner. A zero radius or a failed fillet
    /// gives a degenerate line at the vertex.
    /// </summary>
    private static CurveSegment CornerCurve(in Point2D prev, PositionWithFillet current, in Point2D next)
    {
        if (current.FilletRadius != 0)
        {
            if (ArcSegment.TryFromFillet(current.Position, prev - current.Position, next - current.Position, current.FilletRadius) is { } arc)
            {
                return arc;
            }
        }

        return new LineSegment(current.Position, current.Position);
    }

    /// <summary>
    /// Repeats the first two items of the sequence and appends them at the end.
    /// <code>
    /// source: |A|B|C|D|E|
    /// result: |A|B|C|D|E||A|B|
    /// </code>
    /// </summary>
    private static IEnumerable<T> RepeatFirstTwo<T>(this IEnumerable<T> source)
    {
        using var iterator = source.GetEnumerator();

        // An empty source yields nothing, and a single item is yielded once with no repeats.
        if (!iterator.MoveNext()) { yield break; }
        var first = iterator.Current;
        yield return first;

        if (!iterator.MoveNext()) { yield break; }
        var second = iterator.Current;
        yield return second;

        while (iterator.MoveNext())
        {
            yield return iterator.Current;
        }

        yield return first;
        yield return second;
    }

    private static IEnumerable<TResult> MovingTripples<TSource, TResult>(this IEnumerable<TSource> source, System.Func<TSource, TSource, TSource, TResult> func)
    {
        using var iterator = source.GetEnumerator();

        // This is a ring buffer in which i indexes the newest item. At i=3 the triple reads slots
        // 1, 2, 0, that is, oldest to newest.
        var args = new TSource[3];
        int i = 0;

        if (!iterator.MoveNext()) { yield break; }
        args[0] = iterator.Current;

        if (!iterator.MoveNext()) { yield break; }
        args[1] = iterator.Current;

        ++i;
        while (iterator.MoveNext())
        {
            ++i;
            args[i % 3] = iterator.Current;

            yield return func(args[(i - 2) % 3], args[(i - 1) % 3], args[i % 3]);
        }
    }
}
