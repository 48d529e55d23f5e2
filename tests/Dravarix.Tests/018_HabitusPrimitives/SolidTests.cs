/*
 * These tests check that SolidPainter, using a SolidBuilder, turns each primitive into one closed
 * polygon Solid with the expected face count, distinct vertex count and volume. They also cover a
 * dish, degenerate primitives that give empty solids, a CSG difference, and a group placed by an
 * anchor. Key rounds positions so that matching vertices compare equal. Volume sums signed
 * tetrahedra from the origin, and IsClosed pairs up the directed edges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Dravarix.Habitus.Csg;
using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Geometry.Curves;
using Dravarix.Habitus.Model.Primitives;
using Dravarix.Habitus.Primitives;
using Xunit;

namespace Dravarix.Tests.HabitusPrimitives
{
    public class SolidTests
    {
        private static readonly Vector3D Up = new Vector3D(0, 0, 1);
        private static readonly Vector3D East = new Vector3D(1, 0, 0);
        private static readonly Vector3D North = new Vector3D(0, 1, 0);

        /// <summary>
        /// Rounding to 6 places lets vertices that differ only by floating-point noise count as
        /// one.
        /// </summary>
        private static string Key(Point3D p) => $"{Math.Round(p.X, 6)} {Math.Round(p.Y, 6)} {Math.Round(p.Z, 6)}";

        /// <summary>The volume enclosed by the faces, by the divergence theorem over a fan of each face.</summary>
        private static double Volume(Solid solid)
            => solid.Polygons.Sum(p => Enumerable.Range(1, p.Vertices.Count - 2).Sum(i =>
                Vector3D.DotProduct((Vector3D)p.Vertices[0].Position, Vector3D.CrossProduct((Vector3D)p.Vertices[i].Position, (Vector3D)p.Vertices[i + 1].Position)) / 6));

        /// <summary>True if every edge of a face is run the other way by exactly one other face: the surface is closed.</summary>
        private static bool IsClosed(Solid solid)
        {
            // Each face adds one directed edge per vertex, to the next vertex. The modulo wraps
            // the last vertex back to the first.
            var edges = solid.Polygons.SelectMany(p => p.Vertices.Select((v, i) => (Key(v.Position), Key(p.Vertices[(i + 1) % p.Vertices.Count].Position)))).ToList();
            var counts = edges.GroupBy(e => e).ToDictionary(g => g.Key, g => g.Count());
            // Every directed edge must occur exactly once and its reverse exactly once. A gap, a
            // doubled face or a face wound the wrong way fails this.
            return counts.All(c => c.Value == 1 && counts.TryGetValue((c.Key.Item2, c.Key.Item1), out var back) && back == 1);
        }

        /// <summary>
        /// The values are read in pairs as 2D points with no fillet. An odd trailing value is
        /// dropped.
        /// </summary>
        private static List<PositionWithFillet> Outline(params double[] xy)
            => Enumerable.Range(0, xy.Length / 2).Select(i => new PositionWithFillet(new Point2D(xy[2 * i], xy[(2 * i) + 1]), 0)).ToList();

        public static IEnumerable<object[]> Primitives()
        {
            // An angle tolerance of 30 degrees gives 12 sides to a full circle and 3 to a quarter.
            var sweep = 12 * Math.Sin(Math.PI / 6);
            // A 12-gon of circumradius r has area 0.5·sweep·r² = 3r². By Pappus, a section of area
            // A at radius R gives A·R·sweep for a full turn and A·R·quarter for three 30° steps.
            var quarter = 3 * Math.Sin(Math.PI / 6);
            yield return new object[] { "cuboid", (Action<IPainter3D>)(p => p.AddCuboid(new CuboidData(new Point3D(5, 5, 5), 2, 3, 4))), 6, 8, 24.0 };
            // A 12-gon of radius 2 has area 12, and over length 10 that gives 120. Twelve sides
            // and two caps make 14 faces and 24 vertices.
            yield return new object[] { "cylinder", (Action<IPainter3D>)(p => p.AddCylinder(new CylinderData(new Point3D(0, 0, 0), East, 10, 4))), 14, 24, 0.5 * sweep * 4 * 10 };
            yield return new object[] { "pyramid", (Action<IPainter3D>)(p => p.AddPyramid(new PyramidData(new Point3D(0, 0, 0), Up, East, North, 3, 2, 2, 0, 0, 0, 0))), 5, 5, 4.0 };
            // This is the frustum formula h/3·(A1 + A2 + √(A1·A2)), using 12-gon areas for radii 2
            // and 1 and a height of 6.
            yield return new object[] { "snout", (Action<IPainter3D>)(p => p.AddSnout(new SnoutData(new Point3D(0, 0, 0), Up, North, 6, 4, 2, 1))), 14, 24, 6 / 3.0 * (3 * 4 + 3 * 1 + 3 * 2) };
            yield return new object[] { "rectangular torus", (Action<IPainter3D>)(p => p.AddRectangularTorus(new RectangularTorusData(North, East, new Point3D(10, 0, 0), new Point3D(0, 10, 0), 2, 4))), 16, 16, quarter * 8 * 10 };
            // The section is a 12-gon of radius 2 with area 12. It is swept at radius 10 through
            // three 30° steps.
            yield return new object[] { "circular torus", (Action<IPainter3D>)(p => p.AddCircularTorus(new CircularTorusData(-North, -East, new Point3D(10, 0, 0), new Point3D(0, 10, 0), 4))), 12 * 3 + 2 * 10, 12 * 4, quarter * 3 * 4 * 10 };
            // The L-shaped outline encloses area 3, and 3 × 5 gives 15.
            yield return new object[] { "extrusion", (Action<IPainter3D>)(p => p.AddExtrusion(new ExtrusionData(new Point3D(0, 0, 0), East, North, new Point3D(0, 0, 0), 5, Outline(0, 0, 0, 2, 1, 2, 1, 1, 2, 1, 2, 0)))), 14, 12, 15.0 };
            // The rectangle 2 by 4 has area 8, with its centroid 10 from the axis. A full turn
            // gives 8 · 10 · 6 = 480.
            yield return new object[] { "revolution", (Action<IPainter3D>)(p => p.AddRevolution(new RevolutionData(new Point3D(0, 0, 0), Up, East, 360, Outline(0, 8, 2, 8, 2, 12, 0, 12)))), 48, 48, sweep * 8 * 10 };
        }

        [Theory]
        [MemberData(nameof(Primitives))]
        public void PainterBuildsEachPrimitiveAsAClosedSolid(string name, Action<IPainter3D> add, int faces, int vertices, double volume)
        {
            // All the expected counts and volumes assume the 30° tolerance, which gives 12 steps
            // per full turn.
            var painter = new SolidPainter(new SolidBuilder { AngleTolerance = 30 });

            add(painter);

            var solid = Assert.Single(painter.Solids);
            Assert.Equal(faces, solid.Polygons.Count);
            Assert.Equal(vertices, solid.Polygons.SelectMany(p => p.Vertices).Select(v => Key(v.Position)).Distinct().Count());
            Assert.True(IsClosed(solid), name + " is not closed");
            Assert.Equal(volume, Volume(solid), 6);
        }

        [Theory]
        [InlineData(0.0)]
        [InlineData(5.0)]
        public void DishIsAClosedDomeOverAFlatBase(double radius)
        {
            var painter = new SolidPainter(new SolidBuilder { AngleTolerance = 30 });

            painter.AddDish(new DishData(new Point3D(0, 0, 0), Up, 10, 5, radius));

            var solid = Assert.Single(painter.Solids);
            Assert.True(IsClosed(solid));
            // The expected 48 faces are 36 for the dome plus 12 flat base faces.
            Assert.Equal(12 * 3 + 12, solid.Polygons.Count);
            Assert.Equal(12, solid.Polygons.Count(p => p.Vertices.All(v => Math.Abs(v.Position.Z) < 1e-9 && v.Normal.Z == -1)));
            // The faceted dome must hold between 85% and all of a hemisphere of radius 5, whose
            // volume is 2π/3 · 125.
            Assert.InRange(Volume(solid), 0.85 * (2 * Math.PI / 3 * 125), 2 * Math.PI / 3 * 125);
        }

        [Fact]
        public void PrimitivesWithoutVolumeGiveEmptySolids()
        {
            var painter = new SolidPainter(new SolidBuilder());

            painter.AddCylinder(new CylinderData(new Point3D(0, 0, 0), Up, 0, 4));
            // The start and end directions are the same, so the torus sweeps through no angle.
            painter.AddRectangularTorus(new RectangularTorusData(North, North, new Point3D(10, 0, 0), new Point3D(0, 10, 0), 2, 4));
            // This outline crosses itself, so its signed area is zero.
            painter.AddExtrusion(new ExtrusionData(new Point3D(0, 0, 0), East, North, new Point3D(0, 0, 0), 5, Outline(0, 0, 2, 2, 2, 0, 0, 2)));

            // Every solid added here must come out with no polygons.
            Assert.All(painter.Solids, s => Assert.Empty(s.Polygons));
        }

        [Fact]
        public void DifferenceSubtractsTheLaterSolidsFromTheFirst()
        {
            var painter = new SolidPainter(new SolidBuilder());

            // The first solid has the later ones subtracted from it, and disposing the difference
            // ends it.
            using (var difference = painter.BeginDifference())
            {
                difference.AddCuboid(new CuboidData(new Point3D(0, 0, 0), 2, 2, 2));
                difference.AddCuboid(new CuboidData(new Point3D(0, 0, 0), 1, 1, 4));
                difference.AddCuboid(new CuboidData(new Point3D(1, 1, 1), 1, 1, 1));
            }

            var solid = Assert.Single(painter.Solids);
            // The cuboids are centred on their points. 8 loses the 1×1×2 core of the second cuboid
            // and the 0.5³ corner shared with the third.
            Assert.Equal(8 - 2 - 0.125, Volume(solid), 6);
            Assert.True(solid.Polygons.All(p => p.SharedState != null));
        }

        [Fact]
        public void GroupPlacesItsSolidsInTheAnchorsFrame()
        {
            var painter = new SolidPainter(new SolidBuilder());
            // The anchor sits at x = 100. Its local Z points East and its Y is adjusted toward Up.
            var anchor = new Anchor(new Point3D(100, 0, 0), Orientation.FromZAndAdjustedY(East, Up));

            using (var group = painter.BeginGroup(anchor))
            {
                group.AddCuboid(new CuboidData(new Point3D(0, 0, 5), 2, 2, 10));
            }

            var positions = Assert.Single(painter.Solids).Polygons.SelectMany(p => p.Vertices).Select(v => v.Position).ToList();
            // Local z from 0 to 10 maps to world x from 100 to 110. The 2-wide side along local Y
            // runs Up, so world z reaches 1.
            Assert.Equal(100.0, positions.Min(p => p.X), 9);
            Assert.Equal(110.0, positions.Max(p => p.X), 9);
            Assert.Equal(1.0, positions.Max(p => p.Z), 9);
        }
    }
}
