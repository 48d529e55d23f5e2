using System.Numerics;

namespace Dravarix.Habitus.Geometry.Curves;

/// <summary>
/// The arcs that round a corner of a counter-clockwise loop. An arc turning left keeps its center
/// inside the loop, so its outer normals point away from the center; one turning right points them
/// towards it.
/// </summary>
public partial class ArcSegment
{
    private ArcSegment(Point2D center, double radius, double startAngle, double endAngle)
        : base(center + (Vector2D)Complex.FromPolarCoordinates(radius, ToRadians(startAngle)),
               center + (Vector2D)Complex.FromPolarCoordinates(radius, ToRadians(endAngle)))
    {
        Center = center;
        Radius = radius;
        StartAngle = startAngle;
        EndAngle = endAngle;
        PointsOutside = endAngle > startAngle;
    }

    /// <summary>The point of the circle at <paramref name="angleDegrees"/>.</summary>
    public Point2D PointAt(double angleDegrees)
        => Center + (Vector2D)Complex.FromPolarCoordinates(Radius, ToRadians(angleDegrees));

    /// <summary>
    /// The arc of <paramref name="radius"/> that touches both edges of the corner, its center on the
    /// corner's bisector. Null where the edges run on one line.
    /// </summary>
    private static ArcSegment? TryFromPositiveFillet(in Point2D corner, in Vector2D toPrev, in Vector2D toNext, double radius)
    {
        var prev = Direction(toPrev);
        var next = Direction(toNext);
        var halfAngle = System.Math.Acos(System.Math.Max(-1, System.Math.Min(1, (prev.Real * next.Real) + (prev.Imaginary * next.Imaginary)))) / 2;
        var bisector = prev + next;
        if (double.IsNaN(halfAngle) || System.Math.Sin(halfAngle) < 1e-9 || Complex.Abs(bisector) < 1e-9)
        {
            return null;
        }

        var touch = radius / System.Math.Tan(halfAngle);
        var center = corner + (Vector2D)(bisector / Complex.Abs(bisector) * (radius / System.Math.Sin(halfAngle)));
        var start = corner + (Vector2D)(prev * touch);
        var end = corner + (Vector2D)(next * touch);
        return Between(center, radius, start, end);
    }

    /// <summary>
    /// The arc of <paramref name="radius"/> about the corner itself, from its previous edge to its next one:
    /// the corner is cut out in a round notch. Null where the edges run on one line.
    /// </summary>
    private static ArcSegment? TryFromNegativeFillet(in Point2D corner, in Vector2D toPrev, in Vector2D toNext, double radius)
    {
        var prev = Direction(toPrev);
        var next = Direction(toNext);
        if (double.IsNaN(prev.Real) || double.IsNaN(next.Real) || Complex.Abs(prev + next) < 1e-9)
        {
            return null;
        }

        return Between(corner, radius, corner + (Vector2D)(prev * radius), corner + (Vector2D)(next * radius));
    }

    /// <summary>The shorter arc about <paramref name="center"/> from <paramref name="start"/> to <paramref name="end"/>.</summary>
    private static ArcSegment Between(Point2D center, double radius, Point2D start, Point2D end)
    {
        var startAngle = ToDegrees(System.Math.Atan2(start.Y - center.Y, start.X - center.X));
        var turn = ToDegrees(System.Math.Atan2(end.Y - center.Y, end.X - center.X)) - startAngle;
        turn = turn > 180 ? turn - 360 : turn < -180 ? turn + 360 : turn;
        return new ArcSegment(center, radius, startAngle, startAngle + turn);
    }

    private static Complex Direction(Vector2D v)
    {
        var c = new Complex(v.X, v.Y);
        return c / Complex.Abs(c);
    }

    private static double ToRadians(double degrees) => degrees / 180 * System.Math.PI;

    private static double ToDegrees(double radians) => radians * 180 / System.Math.PI;
}
