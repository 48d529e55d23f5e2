using System.Collections.Generic;

namespace Dravarix.Habitus.Geometry;

/// <summary>Splits a simple polygon into triangles by clipping its ears.</summary>
public static class Triangulation
{
    /// <summary>The indices of the three corners of a triangle in the triangulated polygon, counter-clockwise.</summary>
    public readonly struct TriangleReference
    {
        public int A { get; }

        public int B { get; }

        public int C { get; }

        public TriangleReference(int a, int b, int c)
        {
            A = a;
            B = b;
            C = c;
        }

        public override string ToString() => $"({A}, {B}, {C})";
    }

    /// <summary>
    /// Triangulates the polygon with the corners <paramref name="points"/>, in either orientation. Corners
    /// that lie on a line with their neighbours give triangles without area.
    /// </summary>
    /// <exception cref="NonSimplePolygonException">The polygon has no area or crosses itself.</exception>
    public static TriangleReference[] Triangulate(IList<Point2D> points)
    {
        var n = points.Count;
        var area = 0.0;
        for (int i = 0; i < n; i++)
        {
            var p = points[i];
            var q = points[(i + 1) % n];
            area += (p.X * q.Y) - (q.X * p.Y);
        }

        if (n < 3 || area == 0)
        {
            throw new NonSimplePolygonException("the polygon has no area");
        }

        // Work on the corners in counter-clockwise order.
        var remaining = new List<int>(n);
        for (int i = 0; i < n; i++)
        {
            remaining.Add(area > 0 ? i : n - 1 - i);
        }

        var result = new List<TriangleReference>(n - 2);
        while (remaining.Count > 3)
        {
            // Ears with area go first: clipping a corner that lies on a line with its neighbours would
            // leave that corner in the middle of an edge of the next triangle.
            var clipped = false;
            for (int pass = 0; pass < 2 && !clipped; pass++)
            {
                for (int i = 0; i < remaining.Count && !clipped; i++)
                {
                    var a = remaining[(i + remaining.Count - 1) % remaining.Count];
                    var b = remaining[i];
                    var c = remaining[(i + 1) % remaining.Count];
                    if (IsEar(points, remaining, a, b, c, flat: pass == 1))
                    {
                        result.Add(new TriangleReference(a, b, c));
                        remaining.RemoveAt(i);
                        clipped = true;
                    }
                }
            }

            if (!clipped)
            {
                throw new NonSimplePolygonException("the polygon crosses itself");
            }
        }

        result.Add(new TriangleReference(remaining[0], remaining[1], remaining[2]));
        return result.ToArray();
    }

    /// <summary>True if the corner b can be cut off; a corner in line with its neighbours only if <paramref name="flat"/>.</summary>
    private static bool IsEar(IList<Point2D> points, List<int> remaining, int a, int b, int c, bool flat)
    {
        var pa = points[a];
        var pb = points[b];
        var pc = points[c];
        if (Polygons.IsCollinear(ref pa, ref pb, ref pc))
        {
            return flat;
        }

        if (Polygons.Cross(pa, pb, pc) < 0)
        {
            return false;
        }

        foreach (var k in remaining)
        {
            var p = points[k];
            if (k == a || k == b || k == c || p == pa || p == pb || p == pc)
            {
                continue;
            }

            if (Polygons.Cross(pa, pb, p) >= 0 && Polygons.Cross(pb, pc, p) >= 0 && Polygons.Cross(pc, pa, p) >= 0)
            {
                return false;
            }
        }

        return true;
    }
}
