namespace Dravarix.Habitus.Primitives.Solids
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media.Media3D;
    using Dravarix.Habitus.Csg;
    using Dravarix.Habitus.Geometry;
    using Dravarix.Habitus.Geometry.Curves;
    using Dravarix.Habitus.Model.Primitives;

    /// <summary>
    /// Sweeps a profile about an axis. The profile lies in the plane of the radius (X) and the height
    /// along the axis (Y); the axis is local Z, and the sweep starts at local X.
    /// </summary>
    internal static class TorusBuilder
    {
        private const double FullCircle = 2 * Math.PI;

        public static Solid Make(RectangularTorusData data, int numSideFacesPerQuarter)
        {
            var r = data.Arc.Radius;
            var w = 0.5 * data.Diameter;
            var h = 0.5 * data.Height;
            // Each corner comes twice, once with the normal of either side, so the edges stay sharp.
            var points = new[]
            {
                new Point2D(r - w, -h), new Point2D(r + w, -h), new Point2D(r + w, -h), new Point2D(r + w, h),
                new Point2D(r + w, h), new Point2D(r - w, h), new Point2D(r - w, h), new Point2D(r - w, -h),
            };
            var down = new Vector2D(0, -1);
            var outside = new Vector2D(1, 0);
            var up = new Vector2D(0, 1);
            var inside = new Vector2D(-1, 0);
            var normals = new[] { down, down, outside, outside, up, up, inside, inside };
            return AlongArc(data.Arc, points, normals, numSideFacesPerQuarter);
        }

        public static Solid Make(CircularTorusData data, int numSideFacesPerQuarter, int numTorusFaces)
        {
            var r = data.Arc.Radius;
            var tube = 0.5 * data.Diameter;
            var points = new Point2D[numTorusFaces];
            var normals = new Vector2D[numTorusFaces];
            for (int i = 0; i < numTorusFaces; i++)
            {
                var phi = FullCircle * i / numTorusFaces;
                normals[i] = new Vector2D(Math.Cos(phi), Math.Sin(phi));
                points[i] = new Point2D(r + (tube * normals[i].X), tube * normals[i].Y);
            }

            return AlongArc(data.Arc, points, normals, numSideFacesPerQuarter);
        }

        /// <summary>Revolves the outline of <paramref name="data"/> about its A direction by its angle.</summary>
        public static Solid Make(RevolutionData data, double angleTolerance)
        {
            var loop = ExtrusionBuilder.IsClockwise(data.Vertices) ? data.Vertices.Reverse() : data.Vertices;
            var segments = loop.ToCurveSegments().SelectMany(seg => seg.Linearize(angleTolerance)).ToList();
            // The outline's X runs along the axis and its Y away from it.
            var points = segments.SelectMany(s => new[] { new Point2D(s.Start.Y, s.Start.X), new Point2D(s.End.Y, s.End.X) }).ToArray();
            var normals = segments.SelectMany(s => new[] { new Vector2D(s.NormalAtStart.Y, s.NormalAtStart.X), new Vector2D(s.NormalAtEnd.Y, s.NormalAtEnd.X) }).ToArray();
            var angle = data.Angle * Math.PI / 180;
            var numSideFaces = Math.Max(1, (int)Math.Ceiling(data.Angle / angleTolerance));
            var solid = new Solid(Revolve(points, normals, angle, numSideFaces).ToList());
            solid.TransformBy(new Anchor(data.Origin, Orientation.FromZAndAdjustedX(data.ADirection, data.BDirection)).Matrix);
            return solid;
        }

        /// <summary>
        /// The faces swept by the outline <paramref name="points"/> turning by <paramref name="angle"/> radians
        /// in <paramref name="numSideFaces"/> steps. Each point carries the outline's outer normal in
        /// <paramref name="normals"/>; a point given twice with two normals makes a sharp edge. A
        /// <paramref name="closed"/> outline runs on from its last point to its first.
        /// </summary>
        public static IEnumerable<Polygon> MantlePolygons(Point2D[] points, Vector2D[] normals, double angle, int numSideFaces, bool closed)
        {
            var full = angle >= FullCircle - 1e-9;
            var count = closed ? points.Length : points.Length - 1;
            for (int i = 0; i < count; i++)
            {
                var k = (i + 1) % points.Length;
                if (points[i] == points[k] || (points[i].X == 0 && points[k].X == 0))
                {
                    continue;
                }

                for (int j = 0; j < numSideFaces; j++)
                {
                    var a0 = angle * j / numSideFaces;
                    var a1 = full && j + 1 == numSideFaces ? 0 : angle * (j + 1) / numSideFaces;
                    var face = Face(new List<Vertex>
                    {
                        At(points[i], normals[i], a0), At(points[i], normals[i], a1),
                        At(points[k], normals[k], a1), At(points[k], normals[k], a0),
                    });
                    if (face != null)
                    {
                        yield return face;
                    }
                }
            }
        }

        /// <summary>
        /// The polygon with the corners <paramref name="vertices"/>, repeated corners left out, turned so
        /// that its face looks where its vertex normals do; null where it has no area.
        /// </summary>
        internal static Polygon? Face(List<Vertex> vertices)
        {
            var distinct = vertices.Where((v, i) => (v.Position - vertices[(i + 1) % vertices.Count].Position).LengthSquared > 0).ToList();
            if (distinct.Count < 3)
            {
                return null;
            }

            var area = new Vector3D();
            var normal = new Vector3D();
            for (int i = 0; i < distinct.Count; i++)
            {
                area += Vector3D.CrossProduct(distinct[i].Position - distinct[0].Position, distinct[(i + 1) % distinct.Count].Position - distinct[0].Position);
                normal += distinct[i].Normal;
            }

            if (area.LengthSquared < 1e-18)
            {
                return null;
            }

            if (Vector3D.DotProduct(area, normal) < 0)
            {
                distinct.Reverse();
            }

            return new Polygon(distinct);
        }

        private static Solid AlongArc(Arc arc, Point2D[] points, Vector2D[] normals, int numSideFaces)
        {
            var solid = new Solid(Revolve(points, normals, Math.Abs(arc.AngleRadians), Math.Max(1, numSideFaces)).ToList());
            solid.TransformBy(new Anchor(arc.Center, Orientation.FromZAndAdjustedX(arc.Normal, arc.StartDirection)).Matrix);
            return solid;
        }

        /// <summary>The mantle of the closed outline and, where it turns less than a full circle, its two ends.</summary>
        private static IEnumerable<Polygon> Revolve(Point2D[] points, Vector2D[] normals, double angle, int numSideFaces)
        {
            var mantle = MantlePolygons(points, normals, angle, numSideFaces, true);
            if (angle >= FullCircle - 1e-9)
            {
                return mantle;
            }

            var corners = points.Where((p, i) => p != points[(i + 1) % points.Length]).ToArray();
            var triangles = Triangulation.Triangulate(corners);
            var start = new Vector3D(0, -1, 0);
            var end = new Vector3D(-Math.Sin(angle), Math.Cos(angle), 0);
            var ends = triangles.SelectMany(t => new[]
            {
                Face(new[] { t.A, t.B, t.C }.Select(c => new Vertex(At(corners[c], 0), start)).ToList()),
                Face(new[] { t.A, t.B, t.C }.Select(c => new Vertex(At(corners[c], angle), end)).ToList()),
            });
            return mantle.Concat(ends.Where(f => f != null))!;
        }

        private static Point3D At(Point2D p, double angle) => new Point3D(p.X * Math.Cos(angle), p.X * Math.Sin(angle), p.Y);

        private static Vertex At(Point2D p, Vector2D normal, double angle)
            => new Vertex(At(p, angle), new Vector3D(normal.X * Math.Cos(angle), normal.X * Math.Sin(angle), normal.Y));
    }
}
