using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Geometry;

public static class Point3DExtensions
{
    /// <summary>Moves <paramref name="point"/> by <paramref name="distance"/> along <paramref name="direction"/>, taken as a unit direction.</summary>
    public static Point3D OffsetBy(this Point3D point, Vector3D direction, double distance)
    {
        if (distance == 0)
        {
            return point;
        }

        return point + direction.Normalized() * distance;
    }
}
