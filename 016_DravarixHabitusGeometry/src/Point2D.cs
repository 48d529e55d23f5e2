using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Geometry;

/// <summary>A position in a plane, such as a vertex of a profile or of an extrusion loop.</summary>
public readonly struct Point2D : System.IEquatable<Point2D>
{
    public double X { get; }

    public double Y { get; }

    public Point2D(double x, double y)
    {
        X = x;
        Y = y;
    }

    public double DistanceSquared(Point2D other) => (this - other).LengthSquared;

    /// <summary>The same position in 3D, at height <paramref name="z"/> above the plane.</summary>
    public Point3D WithZ(double z) => new(X, Y, z);

    public static Vector2D operator -(Point2D a, Point2D b) => new(a.X - b.X, a.Y - b.Y);

    public static Point2D operator +(Point2D p, Vector2D v) => new(p.X + v.X, p.Y + v.Y);

    public static bool operator ==(Point2D a, Point2D b) => a.Equals(b);

    public static bool operator !=(Point2D a, Point2D b) => !a.Equals(b);

    public bool Equals(Point2D other) => X == other.X && Y == other.Y;

    public override bool Equals(object? obj) => obj is Point2D other && Equals(other);

    public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397);

    public override string ToString() => $"({X}, {Y})";
}
