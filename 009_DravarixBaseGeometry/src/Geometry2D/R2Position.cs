/*
 * An immutable point in the plane with Euclidean distance, an offset along a direction, and the
 * unit direction to another point.
 */
using System;
using System.Numerics;

namespace Dravarix.Base.Geometry.Geometry2D;

public class R2Position : IR2Position
{
    public R2Position(double x, double y)
    {
        X = x;
        Y = y;
    }

    public R2Position(Vector2 vector) : this(vector.X, vector.Y)
    {
    }

    public double X { get; }

    public double Y { get; }

    /// <summary>
    /// Converts to float on each access, so any precision beyond single precision is lost.
    /// </summary>
    public Vector2 Vector => new Vector2((float)X, (float)Y);

    public double Distance(IR2Position other) => Math.Sqrt((other.X - X) * (other.X - X) + (other.Y - Y) * (other.Y - Y));

    /// <summary>
    /// The direction is not normalized here, so the move equals distance times the direction's
    /// length.
    /// </summary>
    public IR2Position Offset(IR2Direction direction, double distance)
        => new R2Position(X + direction.X * distance, Y + direction.Y * distance);

    /// <summary>
    /// The result is normalized, but when both points coincide R2Direction keeps the zero vector
    /// (0, 0).
    /// </summary>
    public IR2Direction AsDirectionTo(IR2Position to) => new R2Direction(to.X - X, to.Y - Y, true);

    public override string ToString() => $"{X} {Y}";
}
