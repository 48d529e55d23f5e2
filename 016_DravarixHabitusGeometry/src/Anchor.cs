using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Geometry;

/// <summary>A local coordinate frame: its origin <see cref="Position"/> and its axes <see cref="Orientation"/>.</summary>
public class Anchor
{
    public Point3D Position { get; }

    public Orientation Orientation { get; }

    /// <summary>The transform from local to global coordinates: the rotation, then the move to <see cref="Position"/>.</summary>
    public Matrix3D Matrix
    {
        get
        {
            var x = Orientation.X;
            var y = Orientation.Y;
            var z = Orientation.Z;
            return new Matrix3D(
                x.X, x.Y, x.Z, 0,
                y.X, y.Y, y.Z, 0,
                z.X, z.Y, z.Z, 0,
                Position.X, Position.Y, Position.Z, 1);
        }
    }

    public Anchor(Point3D position, Orientation orientation)
    {
        Position = position;
        Orientation = orientation ?? throw new System.ArgumentNullException(nameof(orientation));
    }

    public Point3D LocalToGlobal(Point3D local) => Matrix.Transform(local);

    public Vector3D LocalToGlobal(Vector3D local) => Matrix.Transform(local);

    public override string ToString() => $"anchor at {Position} {Orientation}";
}
