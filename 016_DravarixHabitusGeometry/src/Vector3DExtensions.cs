using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Geometry;

public static class Vector3DExtensions
{
    public static Vector3D Interpolate(this in Vector3D from, in Vector3D to, double factor)
    {
        return from + (factor * (to - from));
    }

    public static Vector3D Normalized(this in Vector3D vector)
    {
        var result = vector;
        result.Normalize();
        return result;
    }

    /// <summary>Removes the Z component of <paramref name="vector"/>.</summary>
    public static Vector2D ProjectXY(this in Vector3D vector)
        => new(vector.X, vector.Y);

    /// <summary>
    /// Returns true if a call to <see cref="Vector3D.Normalize"/> can be expected to succeed, that is,
    /// if the vector has neither zero nor <see cref="double.PositiveInfinity"/> length.
    /// </summary>
    public static bool CanNormalize(this in Vector3D vector)
    {
        var lenSq = vector.LengthSquared;
        return 0 < lenSq && lenSq < double.PositiveInfinity;
    }

    /// <summary>Rotates <paramref name="from"/> by <paramref name="angleInDegrees"/> towards <paramref name="to"/>.</summary>
    public static Vector3D RotateTowards(this in Vector3D from, double angleInDegrees, in Vector3D to)
    {
        if (angleInDegrees == 0)
        {
            return from;
        }

        var axis = Vector3D.CrossProduct(from, to);
        return RotateAround(from, axis, angleInDegrees);
    }

    /// <summary>Rotates <paramref name="dir"/> about <paramref name="axis"/> by <paramref name="angleInDegrees"/>.</summary>
    /// <param name="dir">The direction to rotate. May be non-unit length.</param>
    /// <param name="axis">Defines the axis around which to rotate. May be non-unit length. Must not be zero length.</param>
    /// <param name="angleInDegrees">The angle to rotate by.</param>
    public static Vector3D RotateAround(this in Vector3D dir, in Vector3D axis, double angleInDegrees)
    {
        if (angleInDegrees == 0)
        {
            return dir;
        }

        var q = new Quaternion(axis, angleInDegrees);
        var m = Matrix3D.Identity;
        m.Rotate(q);
        return dir * m;
    }
}
