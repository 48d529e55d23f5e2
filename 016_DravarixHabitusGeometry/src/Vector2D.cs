using System.Numerics;
using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Geometry;

/// <summary>A direction or offset in a plane, such as the normal of a profile edge.</summary>
public readonly struct Vector2D : System.IEquatable<Vector2D>
{
    public double X { get; }

    public double Y { get; }

    public Vector2D(double x, double y)
    {
        X = x;
        Y = y;
    }

    public double LengthSquared => X * X + Y * Y;

    /// <summary>This vector turned by 90 degrees clockwise: the outer side of an edge of a counter-clockwise loop.</summary>
    public Vector2D RightRotated() => new(Y, -X);

    /// <summary>The same vector in 3D, with <paramref name="z"/> as its third component.</summary>
    public Vector3D WithZ(double z) => new(X, Y, z);

    public static explicit operator Vector2D(Complex c) => new(c.Real, c.Imaginary);

    public static Vector2D operator +(Vector2D a, Vector2D b) => new(a.X + b.X, a.Y + b.Y);

    public static Vector2D operator *(double factor, Vector2D v) => new(factor * v.X, factor * v.Y);

    public static Vector2D operator *(Vector2D v, double factor) => factor * v;

    public static bool operator ==(Vector2D a, Vector2D b) => a.Equals(b);

    public static bool operator !=(Vector2D a, Vector2D b) => !a.Equals(b);

    public bool Equals(Vector2D other) => X == other.X && Y == other.Y;

    public override bool Equals(object? obj) => obj is Vector2D other && Equals(other);

    public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397);

    public override string ToString() => $"[{X}, {Y}]";
}
