using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Geometry;

/// <summary>
/// A right-handed set of three unit axes. Each factory takes one axis as it is (normalized) and a
/// second one that is adjusted to stand at right angles to it; the third is their cross product.
/// </summary>
public class Orientation
{
    public Vector3D X { get; }

    public Vector3D Y { get; }

    public Vector3D Z { get; }

    public static Orientation Default { get; } = new(new Vector3D(1, 0, 0), new Vector3D(0, 1, 0), new Vector3D(0, 0, 1));

    /// <summary>The rotation from local to global coordinates, as a row-vector matrix: local X goes to <see cref="X"/>.</summary>
    public Matrix3D RotationMatrix => new(
        X.X, X.Y, X.Z, 0,
        Y.X, Y.Y, Y.Z, 0,
        Z.X, Z.Y, Z.Z, 0,
        0, 0, 0, 1);

    private Orientation(Vector3D x, Vector3D y, Vector3D z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public static Orientation FromZAndAdjustedY(Vector3D z, Vector3D y)
    {
        var zAxis = z.Normalized();
        var xAxis = Vector3D.CrossProduct(y, zAxis).Normalized();
        return new Orientation(xAxis, Vector3D.CrossProduct(zAxis, xAxis), zAxis);
    }

    public static Orientation FromZAndAdjustedX(Vector3D z, Vector3D x)
    {
        var zAxis = z.Normalized();
        var yAxis = Vector3D.CrossProduct(zAxis, x).Normalized();
        return new Orientation(Vector3D.CrossProduct(yAxis, zAxis), yAxis, zAxis);
    }

    public static Orientation FromXAndAdjustedY(Vector3D x, Vector3D y)
    {
        var xAxis = x.Normalized();
        var zAxis = Vector3D.CrossProduct(xAxis, y).Normalized();
        return new Orientation(xAxis, Vector3D.CrossProduct(zAxis, xAxis), zAxis);
    }

    /// <summary>
    /// Takes <paramref name="z"/> as Z and, as a straight <see cref="Curves.Spine"/> does, global Z as the
    /// Y to adjust, or global Y where <paramref name="z"/> is vertical.
    /// </summary>
    public static Orientation FromZ(Vector3D z)
    {
        return z.ProjectXY().LengthSquared < 0.01 * z.LengthSquared
            ? FromZAndAdjustedY(z, new Vector3D(0, 1, 0))
            : FromZAndAdjustedY(z, new Vector3D(0, 0, 1));
    }

    public override string ToString() => $"X={X} Y={Y} Z={Z}";
}
