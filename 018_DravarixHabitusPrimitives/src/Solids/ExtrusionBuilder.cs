/*
 * Extrudes a filleted planar loop into a closed prism. The loop is put in counterclockwise order
 * and flattened to straight pieces. It is then capped top and bottom by triangulation and walled
 * with one quad per piece. Geometry is built in the anchor's plane at z = 0 and mapped to global
 * coordinates, with the top data.Height along the anchor's Z axis.
 */
namespace Dravarix.Habitus.Primitives.Solids
{
    using System;
    using Dravarix.Habitus.Csg;
    using Dravarix.Habitus.Model.Primitives;
    using Dravarix.Habitus.Geometry;
    using Dravarix.Habitus.Geometry.Curves;
    using System.Collections.Generic;
    using System.Windows.Media.Media3D;
    using System.Linq;

    internal static class ExtrusionBuilder
    {
        /// <summary>
        /// Shoelace sum: each edge adds (x_i + x_{i+1})(y_{i+1} − y_i), giving twice the signed
        /// area, which is positive when the loop is counterclockwise. The closing edge is added
        /// first. The unit square (0,0), (1,0), (1,1), (0,1) sums to 0 + 2 + 0 + 0 = 2.
        /// </summary>
        public static double TwiceArea(IList<PositionWithFillet> loop)
        {
            var nPoints = loop.Count;
            var sum = ((loop[nPoints - 1]).X + loop[0].X) * (loop[0].Y - loop[nPoints - 1].Y);
            for (var i = 0; i < nPoints - 1; i++)
            {
                sum += ((loop[i]).X + loop[i + 1].X) * (loop[i + 1].Y - loop[i].Y);
            }
            return sum;
        }

        /// <summary>
        /// Determines if a sequence of points describing a simple polygon
        /// has a clockwise orientation.
        /// </summary>
        /// <param name="loop">Polygon vertices.</param>
        /// <returns>True if the vertices have a clockwise orientation, false otherwise.</returns>
        public static bool IsClockwise(IList<PositionWithFillet> loop)
        {
            return TwiceArea(loop) < 0;
        }

        public static Solid Make(ExtrusionData data, double angleTolerance)
        {
            return new Solid(GetPolygons(data, angleTolerance).ToList());
        }

        private static IEnumerable<Polygon> GetPolygons(ExtrusionData data, double angleTolerance)
        {
            // Everything below relies on counterclockwise order, so a clockwise loop is read
            // backwards.
            var curves = IsClockwise(data.Vertices) ? data.Vertices.Reverse() : data.Vertices;
            // n counts the straight pieces, fillet arcs included, and is also the number of loop
            // vertices.
            var segments = curves.ToCurveSegments().SelectMany(seg => seg.Linearize(angleTolerance)).ToList();
            var n = segments.Count;
            if (n < 3)
            {
                yield break;
            }
            var centers = segments.Select(line => line.Start).ToArray();
            Triangulation.TriangleReference[] triangles;
            try
            {
                triangles = Triangulation.Triangulate(centers);
            }
            catch (NonSimplePolygonException)
            {
                // An outline that is not simple cannot be capped, so no polygons are yielded and
                // Make returns an empty Solid.
                yield break;
            }
            var anchor = new Anchor(data.Anchor.LocalToGlobal(data.LocalOrigin), data.Anchor.Orientation);
            var updirection = anchor.Orientation.Z;
            var downdirection = -updirection;
            var height = data.Height;
            var upperPoints = new Point3D[n];
            var lowerPoints = new Point3D[n];
            var normals1 = new Vector3D[n];
            var normals2 = new Vector3D[n];
            for (var i = 0; i < n; i++)
            {
                lowerPoints[i] = anchor.LocalToGlobal(centers[i].WithZ(0));
                upperPoints[i] = lowerPoints[i].OffsetBy(updirection, height);
                var startNormal = anchor.LocalToGlobal(segments[i].NormalAtStart.WithZ(0));
                normals1[i] = Vector3DExtensions.Normalized(ref startNormal);
                // normals1[i] is piece i's normal at its start, and normals2[i] is piece i−1's
                // normal at its end, wrapping to n−1 for i = 0.
                var endNormal = anchor.LocalToGlobal(segments[i > 0 ? i - 1 : n - 1].NormalAtEnd.WithZ(0));
                normals2[i] = Vector3DExtensions.Normalized(ref endNormal);
            }
            foreach (var triangle in triangles)
            {
                // Collinear triangles have no area and are dropped.
                if (Polygons.IsCollinear(ref centers[triangle.A], ref centers[triangle.B], ref centers[triangle.C]))
                {
                    continue;
                }
                yield return new Polygon(new List<Vertex>
                    {
                        new Vertex(upperPoints[triangle.A], updirection),
                        new Vertex(upperPoints[triangle.B], updirection),
                        new Vertex(upperPoints[triangle.C], updirection)
                    });
                // B and C swap places to reverse the winding for the downward-facing cap.
                yield return new Polygon(new List<Vertex>
                    {
                        new Vertex(lowerPoints[triangle.A], downdirection),
                        new Vertex(lowerPoints[triangle.C], downdirection),
                        new Vertex(lowerPoints[triangle.B], downdirection)
                    });
            }
            int prevIndex;
            for (var i = 0; i < n; ++i)
            {
                // The wall here spans piece prevIndex, which is assigned inside the condition and
                // wraps to n − 1 at i = 0; zero-length pieces are skipped.
                if (centers[i] == centers[prevIndex = (i - 1 + n) % n])
                {
                    continue;
                }
                // Each wall corner takes the normal its piece has at that end rather than one flat
                // normal, so walls along a flattened fillet follow the curve's normals.
                yield return new Polygon(new List<Vertex>
                    {
                        new Vertex(upperPoints[i], normals2[i]),
                        new Vertex(upperPoints[prevIndex], normals1[prevIndex]),
                        new Vertex(lowerPoints[prevIndex], normals1[prevIndex]),
                        new Vertex(lowerPoints[i], normals2[i])
                    });
            }
        }
    }
}
