/*
 * A plane direction that can be normalized to unit length, with opposite, perpendicular, angle
 * measure and conversion to 3D, plus an extension that drops a 3D direction's Z and normalizes.
 */
using System;

namespace Dravarix.Base.Geometry.Geometry2D;

public class R2Direction : IR2Direction
{
    public R2Direction(double x, double y, bool normalize)
    {
        // A zero vector keeps length 0 and is stored unchanged, which avoids dividing by zero;
        // with normalize false, x and y are also stored as given.
        var length = normalize ? Math.Sqrt(x * x + y * y) : 0;
        X = length > 0 ? x / length : x;
        Y = length > 0 ? y / length : y;
    }

    public double X { get; }

    public double Y { get; }

    public IR2Direction Opposite() => new R2Direction(-X, -Y, false);

    /// <summary>
    /// (x, y) becomes (y, -x), so (1, 0) gives (0, -1).
    /// </summary>
    public IR2Direction Orthogonal() => new R2Direction(Y, -X, false);

    public double AntiClockwiseAngle(IR2Direction other)
    {
        // Atan2 of the cross and dot products gives the signed angle from -180 to 180, and
        // negatives get 360 added. From (1,0) to (0,-1) gives 90; from (1,0) to (0,1) gives -90,
        // which is returned as 270.
        var degrees = Math.Atan2(other.X * Y - other.Y * X, X * other.X + Y * other.Y) * 180.0 / Math.PI;
        return degrees < 0 ? degrees + 360.0 : degrees;
    }

    public IDirection ToR3() => new Direction(X, Y, 0);

    public override string ToString() => $"{X} {Y}";
}

public static class R2DirectionExtensions
{
    /// <summary>
    /// The direction's X and Y, normalized.
    /// </summary>
    public static IR2Direction ToR2(this IDirection direction) => new R2Direction(direction.X, direction.Y, true);
}
