/*
 * Tests of the Habitus geometry: triangulating simple polygons and turning filleted loops into
 * curve segments. Area is half of Polygons.Cross, a signed triangle area. It lets the triangles be
 * checked against the polygon's area, and checked to come out with a positive sign in either input
 * winding. A self-crossing outline must be rejected, and one filleted corner of a square must
 * become an arc tangent to both edges.
 */
using System;
using System.Linq;
using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Geometry.Curves;
using Xunit;

namespace Dravarix.Tests.HabitusGeometry
{
    public class GeometryTests
    {
        private static double Area(Point2D a, Point2D b, Point2D c) => Polygons.Cross(a, b, c) / 2;

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void NonConvexPolygonIsSplitIntoTrianglesCoveringItsArea(bool clockwise)
        {
            // An L shape of area 3, with one reflex corner.
            var points = new[] { new Point2D(0, 0), new Point2D(2, 0), new Point2D(2, 1), new Point2D(1, 1), new Point2D(1, 2), new Point2D(0, 2) };
            if (clockwise)
            {
                Array.Reverse(points);
            }

            var triangles = Triangulation.Triangulate(points);

            // A simple polygon of n corners gives n - 2 triangles; the L has 6 corners, so 4
            // triangles.
            Assert.Equal(points.Length - 2, triangles.Length);
            // The areas are positive even for the reversed points, so the triangles' corner order
            // does not follow the input winding.
            Assert.All(triangles, t => Assert.True(Area(points[t.A], points[t.B], points[t.C]) > 0));
            // The 4 triangle areas add up to the L's area of 3, compared to 9 decimal places.
            Assert.Equal(3.0, triangles.Sum(t => Area(points[t.A], points[t.B], points[t.C])), 9);
        }

        [Fact]
        public void SelfCrossingPolygonCannotBeTriangulated()
        {
            // The edges (0,0)-(2,2) and (2,0)-(0,2) cross at (1,1).
            var bowTie = new[] { new Point2D(0, 0), new Point2D(2, 2), new Point2D(2, 0), new Point2D(0, 2) };

            Assert.Throws<NonSimplePolygonException>(() => Triangulation.Triangulate(bowTie));
        }

        [Theory]
        [InlineData(1.0, true)]
        [InlineData(-1.0, false)]
        public void FilletedCornerOfALoopBecomesAnArcTouchingBothEdges(double radius, bool pointsOutside)
        {
            // In this 4-by-4 square only the corner (4,4) carries a fillet. A negative radius
            // flips which side the arc's PointsOutside reports.
            var square = new[]
            {
                new PositionWithFillet(new Point2D(0, 0), 0), new PositionWithFillet(new Point2D(4, 0), 0),
                new PositionWithFillet(new Point2D(4, 4), radius), new PositionWithFillet(new Point2D(0, 4), 0),
            };

            var segments = ClosedCurves.ToCurveSegments(square).ToList();

            var arc = Assert.IsType<ArcSegment>(Assert.Single(segments, s => s is ArcSegment));
            // The 5 segments are the four straight edges plus the one arc.
            Assert.Equal(5, segments.Count);
            Assert.Equal(pointsOutside, arc.PointsOutside);
            // With radius 1, the arc starts 1 back along the incoming edge, at (4,3), and ends 1
            // along the outgoing edge, at (3,4).
            Assert.Equal(0.0, arc.Start.DistanceSquared(new Point2D(4, 3)), 9);
            Assert.Equal(0.0, arc.End.DistanceSquared(new Point2D(3, 4)), 9);
            var pieces = arc.Linearize(10).ToList();
            // Linearize(10) is expected to give 9 pieces, and each piece starts 1 from the centre,
            // which is a squared distance of 1.
            Assert.Equal(9, pieces.Count);
            Assert.All(pieces, piece => Assert.Equal(1.0, piece.Start.DistanceSquared(arc.Center), 9));
        }
    }
}
