// Stand-in for WPF's System.Windows.Media.Media3D.Quaternion (PresentationCore, which Mono lacks):
// only the axis-angle constructor this program calls (angle in degrees) and the rotation it stands for.
namespace System.Windows.Media.Media3D
{
    public struct Quaternion
    {
        private readonly double x, y, z, w;

        public Quaternion(Vector3D axisOfRotation, double angleInDegrees)
        {
            var length = axisOfRotation.Length;
            if (length == 0)
                throw new InvalidOperationException("The axis of rotation has no length.");
            var half = angleInDegrees % 360.0 * Math.PI / 360.0;
            var scale = Math.Sin(half) / length;
            x = axisOfRotation.X * scale;
            y = axisOfRotation.Y * scale;
            z = axisOfRotation.Z * scale;
            w = Math.Cos(half);
        }

        /// <summary>The rotation as a row-vector matrix (vector * matrix).</summary>
        internal Matrix3D ToMatrix() =>
            new Matrix3D(
                1 - 2 * (y * y + z * z), 2 * (x * y + z * w), 2 * (x * z - y * w), 0,
                2 * (x * y - z * w), 1 - 2 * (x * x + z * z), 2 * (y * z + x * w), 0,
                2 * (x * z + y * w), 2 * (y * z - x * w), 1 - 2 * (x * x + y * y), 0,
                0, 0, 0, 1);
    }
}
