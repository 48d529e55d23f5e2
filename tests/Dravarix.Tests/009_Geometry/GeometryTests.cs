/*
 * Unit tests for the geometry library: positions and directions, orientations and coordinate
 * systems, lines and planes, 2D polygons, trapezoids, volume boxes and fillets. Each test builds
 * values from round numbers and compares the results against hand-computed expectations. Most
 * comparisons go through the two Near helpers, which allow an error of 1e-9. The helpers are
 * internal static so the other test classes can reuse them. No test changes shared state:
 * Position.Origin, the Direction constants and OrientationFactory.DefaultOrientation are only
 * read.
 */
using System;
using System.Linq;
using Dravarix.Base.Geometry;
using Dravarix.Base.Geometry.Geometry2D;
using Dravarix.Base.Geometry.VolumeBox;
using Xunit;

namespace Dravarix.Tests.Geometry
{
    public class PositionAndDirectionTests
    {
        /// <summary>
        /// Passes when the Euclidean distance from the actual point to the expected point is below
        /// 1e-9; the message prints both points.
        /// </summary>
        internal static void Near(double x, double y, double z, IPosition actual)
        {
            Assert.True(actual.Distance(new Position(x, y, z)) < 1e-9, $"expected {x} {y} {z}, got {actual}");
        }

        /// <summary>
        /// Directions are compared by the sum of absolute component differences, so (0.6, 0.8,
        /// 1e-10) still matches (0.6, 0.8, 0).
        /// </summary>
        internal static void Near(double x, double y, double z, IDirection actual)
        {
            Assert.True(Math.Abs(actual.X - x) + Math.Abs(actual.Y - y) + Math.Abs(actual.Z - z) < 1e-9, $"expected {x} {y} {z}, got {actual}");
        }

        [Fact]
        public void OffsetGoesTheDistanceAlongTheNormalizedDirectionAndAZeroDirectionStays()
        {
            var start = new Position(1, 2, 3);

            // Direction (0,0,2) has length 2, yet the point moves 5 and not 10, so Offset
            // normalizes the direction first: z goes from 3 to 8.
            Near(1, 2, 8, start.Offset(new Direction(0, 0, 2), 5));
            // A zero direction leaves the position where it is instead of throwing.
            Near(1, 2, 3, start.Offset(new Direction(0, 0, 0), 5));
            // The two-position overload adds the vector from the first to the second position:
            // (1,2,3) + (3,2,1) - (0,0,0) = (4,4,4).
            Near(4, 4, 4, start.Offset(new Position(0, 0, 0), new Position(3, 2, 1)));
        }

        [Fact]
        public void DirectedDistanceIsSignedAlongTheDirectionAndEuclideanForNoDirection()
        {
            // The projection of (3,4,0) onto (-1,0,0) is -3, so the sign follows the given
            // direction.
            Assert.Equal(-3, Position.Origin.DirectedDistance(new Direction(-1, 0, 0), new Position(3, 4, 0)), 9);
            // With a zero direction the result is the plain distance sqrt(9 + 16) = 5.
            Assert.Equal(5, Position.Origin.DirectedDistance(new Direction(0, 0, 0), new Position(3, 4, 0)), 9);
        }

        [Fact]
        public void RotateTurnsAPositionAboutAnAxisThroughAPoint()
        {
            var position = new Position(2, 1, 5);

            // Relative to the axis point (1,1,0) the position is (1,0,5). A 90° counterclockwise
            // turn about Up makes it (0,1,5), and adding the axis point back gives (1,2,5); z is
            // untouched.
            Near(1, 2, 5, position.Rotate(Direction.Up, new Position(1, 1, 0), 90));
            // 720° is two whole turns, and the test expects the same instance back, not an equal
            // copy.
            Assert.Same(position, position.Rotate(Direction.Up, Position.Origin, 720));
        }

        [Fact]
        public void DirectionBetweenPositionsIsNormalizedAndZeroForTheSamePosition()
        {
            // The difference is (3,4,0) with length 5, which normalizes to (0.6, 0.8, 0).
            Near(0.6, 0.8, 0, new Direction(new Position(1, 1, 1), new Position(4, 5, 1)));
            // Equal positions give a zero direction that reports itself invalid rather than
            // throwing; only a null position throws.
            Assert.False(new Direction(new Position(1, 1, 1), new Position(1, 1, 1)).IsValid());
            Assert.Throws<ArgumentNullException>(() => new Direction(null, Position.Origin));
        }

        [Fact]
        public void AngleIsInDegreesRoundedToTheGivenDigits()
        {
            // atan(1/2) = 26.565…°; the default rounding keeps one digit (26.6) and the second
            // argument keeps two (26.57).
            Assert.Equal(26.6, Direction.East.Angle(new Direction(2, 1, 0)));
            Assert.Equal(26.57, Direction.East.Angle(new Direction(2, 1, 0), 2));
            // (-1,2,0) is 116.57° from East. AbsAngle expects 63.4 = 180 - 116.57, the angle to
            // the nearer of the direction and its opposite.
            Assert.Equal(63.4, Direction.East.AbsAngle(new Direction(-1, 2, 0)), 9);
        }

        [Fact]
        public void OrthogonalIsTheNormalizedCrossProductAndFailsForColinearDirections()
        {
            // (1,0,0) × (3,3,0) = (0,0,3), which normalizes to Up.
            Near(0, 0, 1, Direction.East.Orthogonal(new Direction(3, 3, 0)));
            // East and (-2,0,0) are colinear, so the cross product is zero and no orthogonal
            // exists.
            Assert.Throws<ArgumentException>(() => Direction.East.Orthogonal(new Direction(-2, 0, 0)));
        }

        /// <summary>
        /// The rows use Up as the axis. North is +90, West 180, and (-1,-1,0) is -135 because it is
        /// reached clockwise. Up itself gives +90 and Down gives -90.
        /// </summary>
        [Theory]
        [InlineData(0, 1, 0, 0, 0, 1, 90)]
        [InlineData(1, 0, 0, 0, 0, 1, 0)]
        [InlineData(-1, 0, 0, 0, 0, 1, 180)]
        [InlineData(-1, -1, 0, 0, 0, 1, -135)]
        [InlineData(0, 0, 1, 0, 0, 1, 90)]
        [InlineData(0, 0, -1, 0, 0, 1, -90)]
        public void OrientedAngleFromEastIsSignedByTheRightHandRuleAboutTheAxis(double x, double y, double z, double ax, double ay, double az, double expected)
        {
            // The assertion has no precision argument, so the result must already be rounded like
            // Angle's default.
            Assert.Equal(expected, Direction.East.OrientedAngle(new Direction(x, y, z), new Direction(ax, ay, az)));
        }

        /// <summary>
        /// (1, 0.005, 0) is atan(0.005) ≈ 0.29° off East. That falls within a 0.5° tolerance but
        /// not within 0.1°, and its mirror (-1, 0.005, 0) is just as close to West.
        /// </summary>
        [Theory]
        [InlineData(1, 0.005, 0, 0.5, true, false)]
        [InlineData(1, 0.005, 0, 0.1, false, false)]
        [InlineData(-1, 0.005, 0, 0.5, false, true)]
        public void AlmostSameAndOppositeAllowTheToleranceInDegrees(double x, double y, double z, double tolerance, bool same, bool opposite)
        {
            var other = new Direction(x, y, z);

            Assert.Equal(same, Direction.East.IsAlmostSame(other, tolerance));
            Assert.Equal(opposite, Direction.East.IsAlmostOpposite(other, tolerance));
            Assert.Equal(same || opposite, Direction.East.IsAlmostSameOrOpposite(other, tolerance));
            // A null direction is never almost the same.
            Assert.False(Direction.East.IsAlmostSame(null));
        }

        [Fact]
        public void SameAndOrthogonalChecks()
        {
            Assert.True(Direction.East.IsSameOrOpposite(new Direction(-1, 0, 0)));
            // 0.001 sideways (about 0.057°) already makes IsSame false, while the same deviation
            // from North still passes IsOrthogonalTo.
            Assert.False(Direction.East.IsSame(new Direction(1, 0.001, 0)));
            Assert.True(Direction.East.IsOrthogonalTo(new Direction(0.001, 1, 0)));
            // A deviation of 0.1 (about 5.7°) is too large to count as orthogonal.
            Assert.False(Direction.East.IsOrthogonalTo(new Direction(0.1, 1, 0)));
            Assert.Equal(-1, Direction.Up.Dot(Direction.Down));
        }

        [Fact]
        public void RotationsOfDirections()
        {
            // The axis (0,0,5) is used as Up after normalizing, and East turned 90°
            // counterclockwise about it is North.
            Near(0, 1, 0, Direction.East.RotateAbout(new Direction(0, 0, 5), 90));
            // Turning East 45° towards North and taking the bisector of East and North both give
            // (√0.5, √0.5, 0).
            Near(Math.Sqrt(0.5), Math.Sqrt(0.5), 0, Direction.East.RotateTowards(Direction.North, 45));
            Near(Math.Sqrt(0.5), Math.Sqrt(0.5), 0, Direction.East.Midway(Direction.North));
            // Towards a parallel direction the turn goes towards North instead (East for other directions).
            Near(0, 1, 0, Direction.East.RotateTowards(Direction.West, 90));
            Near(1, 0, 0, Direction.Up.RotateTowards(Direction.Down, 90));
        }

        [Fact]
        public void ProjectionOnAPlaneDropsTheNormalPartAndFailsAlongTheNormal()
        {
            // Dropping the normal part (0,0,1) from (1,0,1) leaves (1,0,0) after normalizing.
            Near(1, 0, 0, new Direction(1, 0, 1).ProjectedOn(Plane.Horizontal));
            // Down lies along the normal, so its projection is zero and is rejected.
            Assert.Throws<ArgumentException>(() => Direction.Down.ProjectedOn(Plane.Horizontal));
        }

        [Fact]
        public void FirstNotParallelDirectionSkipsParallelOnesAndNulls()
        {
            // The null is skipped and West is opposite East, so North is the first match, and the
            // same instance is returned.
            Assert.Same(Direction.North, Direction.East.FirstNotSameOrOppositeDirection(null, Direction.West, Direction.North));
            Assert.Same(Direction.North, Direction.East.FirstNotSameOrOppositeMainDirection());
            // When every candidate is parallel, the call throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => Direction.East.FirstNotSameOrOppositeDirection(Direction.West));
        }
    }

    public class OrientationTests
    {
        [Fact]
        public void FactoryKeepsTheFirstDirectionAndMakesTheOthersOrthogonal()
        {
            // X is kept exactly as East. (1,1,0) is reduced to its part orthogonal to X, giving
            // (0,1,0), and Z = X × Y = (0,0,1).
            var orientation = OrientationFactory.CreateWithXY(Direction.East, new Direction(1, 1, 0));

            PositionAndDirectionTests.Near(1, 0, 0, orientation.X);
            PositionAndDirectionTests.Near(0, 1, 0, orientation.Y);
            PositionAndDirectionTests.Near(0, 0, 1, orientation.Z);
            // Y is North, and (0,1,1) minus its North part leaves Z = (0,0,1).
            PositionAndDirectionTests.Near(0, 0, 1, OrientationFactory.CreateWithYZ(Direction.North, new Direction(0, 1, 1)).Z);
            // Z is Up, so (1,0,1) gives X = (1,0,0) and Y = Z × X = (0,1,0).
            PositionAndDirectionTests.Near(0, 1, 0, OrientationFactory.CreateWithZX(Direction.Up, new Direction(1, 0, 1)).Y);
            // CreateWithZ chooses X on its own: East when Z is Up, and North when Z is West.
            PositionAndDirectionTests.Near(1, 0, 0, OrientationFactory.CreateWithZ(Direction.Up).X);
            PositionAndDirectionTests.Near(0, 1, 0, OrientationFactory.CreateWithZ(Direction.West).X);
        }

        [Fact]
        public void DirectionsThatAreNotOrthogonalMakeNoOrientation()
        {
            // Non-orthogonal axes throw ArgumentException and a null axis throws
            // ArgumentNullException. Opposite X and Y leave no orthogonal part, which also throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => OrientationFactory.CreateExplicitly(Direction.East, new Direction(1, 1, 0), Direction.Up));
            Assert.Throws<ArgumentNullException>(() => OrientationFactory.CreateExplicitly(Direction.East, null, Direction.Up));
            Assert.Throws<ArgumentException>(() => OrientationFactory.CreateWithXY(Direction.East, Direction.West));
        }

        [Fact]
        public void RotatedOrientationConvertsBetweenLocalAndWorld()
        {
            // A 90° turn about Up sends X to North and Y to West.
            var turned = OrientationFactory.DefaultOrientation.Rotate(Direction.Up, 90);

            PositionAndDirectionTests.Near(0, 1, 0, turned.X);
            PositionAndDirectionTests.Near(-1, 0, 0, turned.Y);
            // North is the turned X axis, so locally it reads (1,0,0); the reverse mapping sends
            // local East (1,0,0) to world North.
            PositionAndDirectionTests.Near(1, 0, 0, Direction.North.ToLocal(turned));
            PositionAndDirectionTests.Near(0, 1, 0, Direction.East.ToWorld(turned));
            // World (1,2,3) expressed in the turned axes: 2 along X (North), -1 along Y (West),
            // and z stays 3.
            PositionAndDirectionTests.Near(2, -1, 3, turned.Transform(new Position(1, 2, 3)));
            // Rotating so that North goes to East undoes the earlier 90° turn.
            Assert.True(turned.Rotate(Direction.North, Direction.East).IsAlmostSame(OrientationFactory.DefaultOrientation));
            // X South and Y East is the turned orientation flipped by 180° about Up, yet the test
            // expects it to count as similar.
            Assert.True(turned.IsSimilar(OrientationFactory.CreateWithXY(Direction.South, Direction.East)));
        }

        [Theory]
        [InlineData(0, 0, -1, 30)]
        [InlineData(1, 0, 0, -45)]
        public void CameraOrientationGivesBackItsViewDirectionAndRoll(double x, double y, double z, double roll)
        {
            var view = new Direction(x, y, z);

            // The camera orientation must give back the view direction and the roll to six digits,
            // with its Z axis pointing against the view.
            var camera = OrientationExtensions.CreateFromCamera(view, roll);
            var back = camera.ToCameraDirectionAndAngle(out var rollBack);

            PositionAndDirectionTests.Near(x, y, z, back);
            Assert.Equal(roll, rollBack, 6);
            Assert.True(camera.Z.IsAlmostOpposite(view));
        }

        [Fact]
        public void CoordinateSystemMovesAndRotatesWithoutChangingTheOriginal()
        {
            ICoordinateSystem system = new CoordinateSystem(new Position(1, 0, 0), OrientationFactory.DefaultOrientation);

            // Each call returns a new system: first raised by 2, then turned so that East goes to
            // North.
            var moved = system.Move(Direction.Up, 2).Rotate(Direction.East, Direction.North);

            PositionAndDirectionTests.Near(1, 0, 2, moved.Origin);
            PositionAndDirectionTests.Near(0, 1, 0, moved.Orientation.X);
            PositionAndDirectionTests.Near(1, 0, 0, system.Orientation.X);
            // East to West is a half turn. With the func returning Up, the test expects Z to stay
            // (0,0,1).
            PositionAndDirectionTests.Near(0, 0, 1, system.Rotate(Direction.East, Direction.West, () => Direction.Up).Orientation.Z);
        }
    }

    public class LineAndPlaneTests
    {
        private static readonly IPosition Origin = Position.Origin;

        [Fact]
        public void UnboundedLineFindsNearestPointsIntersectionsAndDistances()
        {
            var xAxis = new UnboundedLine(Origin, Direction.East);
            var skew = new UnboundedLine(new Position(3, 0, 2), Direction.North);

            // The nearest point on the x-axis to (5,3,1) keeps only the x value.
            PositionAndDirectionTests.Near(5, 0, 0, xAxis.NearestPointTo(new Position(5, 3, 1)));
            // The plane through (4,9,9) with normal (2,0,0) is x = 4.
            PositionAndDirectionTests.Near(4, 0, 0, xAxis.IntersectionOrNull(new Plane(new Position(4, 9, 9), new Direction(2, 0, 0))));
            // The x-axis lies in the horizontal plane, so there is no single crossing and the
            // result is null.
            Assert.Null(xAxis.IntersectionOrNull(Plane.Horizontal));
            // The skew line runs through (3,0,2) along North. The common perpendicular is vertical
            // at x = 3, giving distance 2 and the nearest point (3,0,0).
            Assert.Equal(2, xAxis.Distance(skew), 9);
            PositionAndDirectionTests.Near(3, 0, 0, xAxis.NearestPointTo(skew));
            Assert.True(xAxis.Contains(new Position(-7, 0, 0)));
            // A line with a zero direction collapses to its anchor, and that same instance is
            // returned.
            Assert.Same(Origin, new UnboundedLine(Origin, new Direction(0, 0, 0)).NearestPointTo(new Position(1, 1, 1)));
        }

        /// <summary>
        /// The line runs from 0 to 10 on x. (5,1,0) projects inside at distance 1. (15,0,0) clamps
        /// to the end at distance 5, and (-3,4,0) clamps to the start at distance sqrt(9 + 16) = 5.
        /// </summary>
        [Theory]
        [InlineData(5, 1, 0, 5, 0, 0, 1)]
        [InlineData(15, 0, 0, 10, 0, 0, 5)]
        [InlineData(-3, 4, 0, 0, 0, 0, 5)]
        public void BoundedLineStaysWithinItsEnds(double x, double y, double z, double nx, double ny, double nz, double distance)
        {
            var line = Origin.AsBoundedLineTo(new Position(10, 0, 0));
            var position = new Position(x, y, z);

            PositionAndDirectionTests.Near(nx, ny, nz, line.NearestPointTo(position));
            Assert.Equal(distance, line.Distance(position), 9);
            // The proportional distance is x/10 clamped to [0,1], giving 0.5, 1 and 0 for the
            // three rows.
            Assert.Equal(Math.Max(0, Math.Min(1, x / 10)), line.GetProportionalDistanceOrBorder(position), 9);
        }

        [Fact]
        public void BoundedLineMeasures()
        {
            var line = new BoundedLine(new Position(0, 0, 0), new Position(0, 6, 8));
            // A zero-length line has no direction of its own, so Direction returns the
            // FallbackDirection instance.
            var point = new BoundedLine(Origin, Origin) { FallbackDirection = Direction.Up };

            Assert.Equal(10, line.Length, 9);
            PositionAndDirectionTests.Near(0, 3, 4, line.GetCenter());
            Assert.True(line.Contains(new Position(0, 3, 4)));
            // (0, 6.6, 8.8) lies on the extended line at 1.1 times its length, so it is outside.
            Assert.False(line.Contains(new Position(0, 6.6, 8.8)));
            Assert.Same(Direction.Up, point.Direction);
            // The line starts at the origin, which lies in the horizontal plane, so the distance
            // is 0.
            Assert.Equal(0, line.Distance(Plane.Horizontal), 9);
            // The plane z = 9 lies beyond the end at z = 8, so the bounded line does not reach it.
            Assert.Null(line.IntersectionOrNull(new Plane(new Position(0, 0, 9), Direction.Up)));
            PositionAndDirectionTests.Near(0, 6, 0, line.ProjectedOn(Plane.Horizontal).End);
            // A vertical line projects to a single point, which is rejected.
            Assert.Throws<ArgumentException>(() => new BoundedLine(Origin, new Position(0, 0, 1)).ProjectedOn(Plane.Horizontal));
        }

        [Fact]
        public void PlaneMeasuresDistancesAndProjects()
        {
            // Three points at z = 1 give the normal (0,0,1).
            var plane = new Plane(new Position(0, 0, 1), new Position(1, 0, 1), new Position(0, 1, 1));

            PositionAndDirectionTests.Near(0, 0, 1, plane.NormalDirection);
            Assert.Equal(2, plane.Distance(new Position(5, 5, -1)), 9);
            // (5,5,-1) is 2 below the plane: the plain distance is 2, and the directed distance is
            // -2 because it points against the normal.
            Assert.Equal(-2, plane.DirectedDistance(new Position(5, 5, -1)), 9);
            PositionAndDirectionTests.Near(5, 5, 1, plane.NearestPointTo(new Position(5, 5, -1)));
            Assert.True(plane.Contains(new Position(-3, 7, 1)));
            // Shift moves the anchor 3 along the normal, from z = 1 to z = 4.
            PositionAndDirectionTests.Near(0, 0, 4, plane.Shift(3).AnchorPosition);
            Assert.True(PositionExtensions.AllInOnePlane(Origin, new Position(1, 0, 0), new Position(0, 1, 0), new Position(5, 5, 0)));
            Assert.False(PositionExtensions.AllInOnePlane(Origin, new Position(1, 0, 0), new Position(0, 1, 0), new Position(5, 5, 1)));
            // the first three on one line: the plane runs through the first point off it
            Assert.True(PositionExtensions.AllInOnePlane(Origin, new Position(1, 0, 0), new Position(2, 0, 0), new Position(0, 1, 0), new Position(5, 5, 0)));
            Assert.False(PositionExtensions.AllInOnePlane(Origin, new Position(1, 0, 0), new Position(2, 0, 0), new Position(0, 1, 0), new Position(5, 5, 1)));
        }

        [Fact]
        public void OrientedPlaneConvertsBetweenPlaneOffsetsAndPositions()
        {
            // X is North and Y is Up, so the normal is North × Up = (1,0,0).
            var plane = new Position(1, 1, 1).AsOrientedPlane(OrientationFactory.CreateWithXY(Direction.North, Direction.Up));

            // (1,1,1) + 2·North + 3·Up = (1,3,4).
            var position = plane.GetPosition(XYPositionExtensions.Create(2, 3));
            // Moving 7 along the normal and then asking for the nearest offset recovers (2,3),
            // because the normal part is dropped.
            var offset = plane.NearestOffsetTo(new Position(1, 3, 4).Offset(plane.NormalDirection, 7));

            PositionAndDirectionTests.Near(1, 3, 4, position);
            Assert.Equal(2, offset.X, 9);
            Assert.Equal(3, offset.Y, 9);
            PositionAndDirectionTests.Near(1, 0, 0, plane.NormalDirection);
        }
    }

    public class AreaAndVolumeTests
    {
        [Fact]
        public void SignedDistanceIsNegativeInsideAPolygon()
        {
            // A 10 by 10 square listed counterclockwise from the origin.
            var square = new[] { XYPositionExtensions.Create(0, 0), XYPositionExtensions.Create(10, 0), XYPositionExtensions.Create(10, 10), XYPositionExtensions.Create(0, 10) };

            // The centre is 5 from every edge, and the distance is negative inside.
            Assert.Equal(-5, square.SignedDistance(XYPositionExtensions.Create(5, 5)), 9);
            Assert.Equal(0.5, square.SignedDistance(XYPositionExtensions.Create(10.5, 5)), 9);
            // The expected value is 20, not the 28.28 to the corner. This matches the largest
            // signed distance to the edge lines: 30 - 10 = 20.
            Assert.Equal(20, square.SignedDistance(XYPositionExtensions.Create(30, 30)), 9);
            // A polygon with no points yields positive infinity.
            Assert.Equal(double.PositiveInfinity, new IXYPosition[0].SignedDistance(XYPositionExtensions.Create(5, 5)));
        }

        [Fact]
        public void TheNearestPointOfATrapezoidBelowItsBaseOrAboveItsTopLiesOnThatEdge()
        {
            // Both trapezoids have their base at y = 0 and their top at y = 5. A point straight
            // below or above keeps its x and snaps y onto that edge.
            var below = new Trapezoid(10, 4, 5, 3).GetNearestOffsetTo(1, -2);
            var above = new Trapezoid(4, 10, 5, -3).GetNearestOffsetTo(-2, 7);

            Assert.Equal((1d, 0d), (below.X, below.Y));
            Assert.Equal((-2d, 5d), (above.X, above.Y));
        }

        [Fact]
        public void BoxesGrowToTheirPositionsAndCheckContainment()
        {
            var box = new DefaultVolumeBox(new Position(0, 0, 0), new Position(2, 4, 6));
            // Growing to (-1,0,0) stretches x from 0..2 to -1..2, which is the width of 3 checked
            // below.
            box.ExpandTo(new Position(-1, 0, 0));

            // Both corner positions, each on the boundary, count as inside.
            Assert.True(box.Contains(new Position(-1, 4, 6), new Position(1, 1, 1)));
            Assert.False(box.Contains(new Position(0, 0, 7)));
            // z = 6.5 is 0.5 beyond the top and counts as inside with a tolerance of 0.5.
            Assert.True(box.Contains(new Position(0, 0, 6.5), 0.5));
            Assert.Equal(3, box.WidthAlongX(), 9);
            Assert.True(new DefaultVolumeBox().IsEmpty);
            // A box with zero height is not empty but has no volume.
            Assert.False(new DefaultVolumeBox(new Position(0, 0, 0), new Position(2, 4, 0)).HasVolume);
            // The six numbers are x, y and z ranges. Intersecting x 0..2, y -1..1, z 0..6 with the
            // grown box (x -1..2, y 0..4, z 0..6) leaves x 0..2, y 0..1 and z 0..6, whose centre
            // is (1, 0.5, 3).
            PositionAndDirectionTests.Near(1, 0.5, 3, (new DefaultVolumeBox(0, 2, -1, 1, 0, 6) * box).Center);
        }

        /// <summary>
        /// In the rows, a covers x from 0 to 2 and b covers shift to shift+2. At 2 only faces
        /// touch, so the answer follows countTouching; at 1.5 they overlap by 0.5; at 3 a gap of 1
        /// separates them.
        /// </summary>
        [Theory]
        [InlineData(2, true, true)]
        [InlineData(2, false, false)]
        [InlineData(1.5, false, true)]
        [InlineData(3, true, false)]
        public void TurnedBoxesOverlapUnlessAnAxisSeparatesThem(double shift, bool countTouching, bool expected)
        {
            var turned = OrientationFactory.DefaultOrientation.Rotate(Direction.Up, 90);
            var a = new OrientedVolumeBox(turned, new Position(0, 0, 0), new Position(2, 2, 2));
            var b = new DefaultVolumeBox(shift, shift + 2, 0, 2, 0, 2);

            Assert.Equal(expected, BoxIntersection.DoOverlap(a, b, countTouching));
            Assert.Equal(2, a.WidthAlong(Direction.North), 9);
        }

        [Fact]
        public void FilletOfACornerTouchesBothLegs()
        {
            // The corner is at the origin with legs along x and y, and the radius is 2. The centre
            // (2,2) lies 2 from both legs, and the arc runs from the tangent point (2,0) to (0,2).
            var fillet = R2.CreateCircleSegment(R2.Origin, R2.CreatePosition(10, 0), R2.CreatePosition(0, 10), 2);

            Assert.Equal(2, fillet.Center.X, 9);
            Assert.Equal(2, fillet.Center.Y, 9);
            Assert.Equal(2, fillet.StartPosition.X, 9);
            Assert.Equal(0, fillet.StartPosition.Y, 9);
            Assert.Equal(0, fillet.EndPosition.X, 9);
            Assert.Equal(2, fillet.EndPosition.Y, 9);
        }
    }
}
