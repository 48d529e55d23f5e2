/*
 * Builds a six-sided solid with rectangular top and bottom faces. Each face has its own centre and
 * its own widths along data.BAxis and data.CAxis, so boxes, frustums, oblique shapes and pyramids
 * share one builder. A face that collapses comes back as null and is filtered out before the Solid
 * is made. The four side faces go through SideFaceOrNull, and every vertex of a face carries that
 * face's single flat normal.
 */
namespace Dravarix.Habitus.Primitives.Solids
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media.Media3D;
    using Dravarix.Habitus.Csg;
    using Dravarix.Habitus.Model.Primitives;
    using Dravarix.Habitus.Geometry;

    internal static class PyramidBuilder
    {
        public static Solid Make(PyramidData data)
        {
            return new Solid(GetPolygons(data).ToList());
        }

        private static IEnumerable<Polygon> GetPolygons(PyramidData data)
        {
            return new[] { TopFaceOrNull(data), BottomFaceOrNull(data),
                EastFaceOrNull(data), NorthFaceOrNull(data),
                WestFaceOrNull(data), SouthFaceOrNull(data) }
                .Where(p => p != null);
        }

        private static Polygon TopFaceOrNull(PyramidData data)
        {
            // A top rectangle with a zero width has no area; the side faces then meet in an edge
            // or a point.
            if (data.TopBWidth == 0 || data.TopCWidth == 0)
            {
                return null;
            }
            var c = data.TopCenter;
            var normal = data.Up;
            var pAxis = data.BAxis;
            var qAxis = data.CAxis;
            var pSize = 0.5 * data.TopBWidth;
            var qSize = 0.5 * data.TopCWidth;
            // Corners run (−p,−q), (+p,−q), (+p,+q), (−p,+q) around the centre in the B/C plane.
            var vertices = new[] {
                    c.OffsetBy(pAxis, -pSize).OffsetBy(qAxis, -qSize),
                    c.OffsetBy(pAxis, pSize).OffsetBy(qAxis, -qSize),
                    c.OffsetBy(pAxis, pSize).OffsetBy(qAxis, qSize),
                    c.OffsetBy(pAxis, -pSize).OffsetBy(qAxis, qSize)}
                .Select(p => new Vertex(p, normal)).ToList();
            return new Polygon(vertices);
        }

        private static Polygon BottomFaceOrNull(PyramidData data)
        {
            if (data.BottomBWidth == 0 || data.BottomCWidth == 0)
            {
                return null;
            }
            var c = data.BottomCenter;
            var normal = -data.Up;
            var pAxis = data.BAxis;
            var qAxis = data.CAxis;
            // The negative pSize flips the corner order, so the bottom loop runs (+p,−q), (−p,−q),
            // (−p,+q), (+p,+q), opposite to the top face, to go with the downward normal.
            var pSize = -0.5 * data.BottomBWidth;
            var qSize = 0.5 * data.BottomCWidth;
            var vertices = new[] {
                    c.OffsetBy(pAxis, -pSize).OffsetBy(qAxis, -qSize),
                    c.OffsetBy(pAxis, pSize).OffsetBy(qAxis, -qSize),
                    c.OffsetBy(pAxis, pSize).OffsetBy(qAxis, qSize),
                    c.OffsetBy(pAxis, -pSize).OffsetBy(qAxis, qSize)}
                .Select(p => new Vertex(p, normal)).ToList();
            return new Polygon(vertices);
        }

        private static Polygon EastFaceOrNull(PyramidData data)
        {
            // East is the +BAxis side. Its bottom and top edges sit half a B width out from each
            // centre, run along CAxis and take the C widths as lengths.
            return SideFaceOrNull(
                bottomCenter: data.BottomCenter.OffsetBy(data.BAxis, 0.5 * data.BottomBWidth),
                topCenter: data.TopCenter.OffsetBy(data.BAxis, 0.5 * data.TopBWidth),
                sideDirection: data.CAxis,
                bottomWidth: data.BottomCWidth,
                topWidth: data.TopCWidth);
        }

        private static Polygon NorthFaceOrNull(PyramidData data)
        {
            // The other sides follow the same pattern. Each side direction is chosen so that, if
            // BAxis, CAxis and Up are right-handed, sideDirection × altitude points out of the
            // solid; for East, C × Up = B.
            return SideFaceOrNull(
                bottomCenter: data.BottomCenter.OffsetBy(data.CAxis, 0.5 * data.BottomCWidth),
                topCenter: data.TopCenter.OffsetBy(data.CAxis, 0.5 * data.TopCWidth),
                sideDirection: -data.BAxis,
                bottomWidth: data.BottomBWidth,
                topWidth: data.TopBWidth);
        }

        private static Polygon WestFaceOrNull(PyramidData data)
        {
            return SideFaceOrNull(
                bottomCenter: data.BottomCenter.OffsetBy(data.BAxis, -0.5 * data.BottomBWidth),
                topCenter: data.TopCenter.OffsetBy(data.BAxis, -0.5 * data.TopBWidth),
                sideDirection: -data.CAxis,
                bottomWidth: data.BottomCWidth,
                topWidth: data.TopCWidth);
        }

        private static Polygon SouthFaceOrNull(PyramidData data)
        {
            return SideFaceOrNull(
                bottomCenter: data.BottomCenter.OffsetBy(data.CAxis, -0.5 * data.BottomCWidth),
                topCenter: data.TopCenter.OffsetBy(data.CAxis, -0.5 * data.TopCWidth),
                sideDirection: data.BAxis,
                bottomWidth: data.BottomBWidth,
                topWidth: data.TopBWidth);
        }

        private static Polygon SideFaceOrNull(Point3D bottomCenter, Point3D topCenter,
                                              Vector3D sideDirection,
                                              double bottomWidth, double topWidth)
        {
            // With both edges of zero length only a line is left, so there is no face.
            if (bottomWidth == 0 && topWidth == 0)
            {
                return null;
            }
            // The vector joining the edge centres is not normalized, and it tilts away from Up
            // when the top centre is offset.
            var altitudeDirection = topCenter - bottomCenter;
            var normal = Vector3D.CrossProduct(sideDirection, altitudeDirection);
            // A zero cross product means the edge centres coincide or the altitude runs along the
            // edge, so every point lies on one line.
            if (normal.LengthSquared == 0)
            {
                return null;
            }
            normal.Normalize();
            if (topWidth == 0) // Side degenerated into triangle
            {
                // The base is the bottom edge and the apex is topCenter; the order bottom −,
                // bottom +, apex matches the quad below.
                return SideTriangle(bottomCenter, topCenter, sideDirection, bottomWidth, normal);
            }
            if (bottomWidth == 0) // Side degenerated into triangle
            {
                // With the roles swapped, the direction is negated so the order becomes top +, top
                // −, apex at bottomCenter, the same cyclic order as the quad.
                return SideTriangle(topCenter, bottomCenter, -sideDirection, topWidth, normal);
            }
            // Side not degenarated
            var points = new[] {
                bottomCenter.OffsetBy(sideDirection, -bottomWidth / 2),
                bottomCenter.OffsetBy(sideDirection,  bottomWidth / 2),
                 topCenter.OffsetBy(sideDirection,     topWidth / 2),
                 topCenter.OffsetBy(sideDirection,    -topWidth / 2)};
            // Corners go bottom −, bottom +, top +, top −, forming one loop around the face.
            var vertices = points.Select(p => new Vertex(p, normal)).ToList();
            return new Polygon(vertices);
        }

        private static Polygon SideTriangle(Point3D baseCenter, Point3D top, Vector3D baseDirection,
                                            double baseWidth, Vector3D normal)
        {
            // Corners run base −, base +, apex; callers choose baseDirection so this keeps the
            // winding of the four-sided face.
            var points = new[] {
                    baseCenter.OffsetBy(baseDirection, -baseWidth / 2),
                    baseCenter.OffsetBy(baseDirection,  baseWidth / 2),
                    top};
            var vertices = points.Select(p => new Vertex(p, normal)).ToList();
            return new Polygon(vertices);
        }
    }
}
