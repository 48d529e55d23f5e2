/*
 * Converts between IDirection and WPF Vector3D by copying X, Y and Z; neither conversion
 * normalizes.
 */
using System.Windows.Media.Media3D;

namespace Dravarix.Base.Geometry;

internal static class DirectionConverters
{
    public static IDirection ToIDirection(this in Vector3D vector)
        => new Direction(vector.X, vector.Y, vector.Z);

    public static Vector3D ToVector(this IDirection direction)
        => new Vector3D(direction.X, direction.Y, direction.Z);
}
