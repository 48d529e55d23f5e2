using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Geometry.Curves;

public class Spine
{
    public Point3D Start { get; }

    public Point3D End { get; }

    /// <summary>Specifies the Y direction of the local 3D coordinate system of the frame that travels along this spine.</summary>
    public Vector3D YDirection { get; }

    public static Spine Straight(in Point3D start, in Point3D end)
    {
        var dir = end - start;
        return dir.ProjectXY().LengthSquared < 0.01
            ? Straight(in start, in end, new Vector3D(0, 1, 0))
            : Straight(in start, in end, new Vector3D(0, 0, 1));
    }

    public static Spine Straight(in Point3D start, in Point3D end, in Vector3D yDirection)
    {
        return new Spine(in start, in end, in yDirection);
    }

    private Spine(in Point3D start, in Point3D end, in Vector3D yDirection)
    {
        Start = start;
        End = end;
        YDirection = yDirection;
    }
}
