namespace Dravarix.Habitus.Geometry;

public static class Polygons
{
    private const double Epsilon = 1e-9;

    /// <summary>Twice the signed area of the triangle a, b, c: positive when it turns counter-clockwise.</summary>
    public static double Cross(in Point2D a, in Point2D b, in Point2D c)
        => ((b.X - a.X) * (c.Y - a.Y)) - ((b.Y - a.Y) * (c.X - a.X));

    /// <summary>True if the three points lie on one line, that is, the triangle they form has no area.</summary>
    public static bool IsCollinear(ref Point2D a, ref Point2D b, ref Point2D c)
    {
        var scale = System.Math.Max((b - a).LengthSquared, (c - a).LengthSquared);
        return System.Math.Abs(Cross(a, b, c)) <= Epsilon * scale;
    }
}
