// Stand-in for WPF's Transform3D, RotateTransform3D, Rotation3D and AxisAngleRotation3D
// (System.Windows.Media.Media3D in PresentationCore, which Mono lacks): the rotation of a vector
// about an axis by an angle in degrees, the only use this program makes of them.
namespace System.Windows.Media.Media3D
{
    public abstract class Transform3D
    {
        public abstract Vector3D Transform(Vector3D vector);
    }

    public abstract class Rotation3D
    {
        internal abstract Matrix3D ToMatrix();
    }

    public sealed class AxisAngleRotation3D : Rotation3D
    {
        private readonly Vector3D axis;
        private readonly double angle;

        public AxisAngleRotation3D(Vector3D axis, double angle)
        {
            this.axis = axis;
            this.angle = angle;
        }

        // A zero axis leaves vectors as they are.
        internal override Matrix3D ToMatrix() =>
            axis.LengthSquared == 0 ? Matrix3D.Identity : new Quaternion(axis, angle).ToMatrix();
    }

    public sealed class RotateTransform3D : Transform3D
    {
        private readonly Rotation3D rotation;

        public RotateTransform3D(Rotation3D rotation) => this.rotation = rotation;

        public override Vector3D Transform(Vector3D vector) => rotation.ToMatrix().Transform(vector);
    }
}
