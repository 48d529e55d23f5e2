// Stand-in for WPF's System.Windows.Media.Media3D.Matrix3D (PresentationCore, which Mono lacks):
// only the members this program calls, with WPF's convention: row vectors (point * matrix),
// translation in OffsetX/Y/Z, Prepend(m) makes this m * this, Rotate(q) makes this this * rotation.
namespace System.Windows.Media.Media3D
{
    /// <summary>
    /// Elements here have private setters, so only the constructor, Prepend and Rotate change them,
    /// whereas WPF's element properties are publicly settable; and default(Matrix3D) here is all
    /// zeros, whereas WPF reads a default Matrix3D as the identity.
    /// </summary>
    public struct Matrix3D
    {
        public Matrix3D(
            double m11, double m12, double m13, double m14,
            double m21, double m22, double m23, double m24,
            double m31, double m32, double m33, double m34,
            double offsetX, double offsetY, double offsetZ, double m44)
        {
            M11 = m11; M12 = m12; M13 = m13; M14 = m14;
            M21 = m21; M22 = m22; M23 = m23; M24 = m24;
            M31 = m31; M32 = m32; M33 = m33; M34 = m34;
            OffsetX = offsetX; OffsetY = offsetY; OffsetZ = offsetZ; M44 = m44;
        }

        public static Matrix3D Identity => new Matrix3D(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);

        public double M11 { get; private set; }
        public double M12 { get; private set; }
        public double M13 { get; private set; }
        public double M14 { get; private set; }
        public double M21 { get; private set; }
        public double M22 { get; private set; }
        public double M23 { get; private set; }
        public double M24 { get; private set; }
        public double M31 { get; private set; }
        public double M32 { get; private set; }
        public double M33 { get; private set; }
        public double M34 { get; private set; }
        public double OffsetX { get; private set; }
        public double OffsetY { get; private set; }
        public double OffsetZ { get; private set; }
        public double M44 { get; private set; }

        public void Prepend(Matrix3D matrix) => this = matrix * this;

        public void Rotate(Quaternion quaternion) => this = this * quaternion.ToMatrix();

        public Point3D Transform(Point3D point)
        {
            var x = point.X * M11 + point.Y * M21 + point.Z * M31 + OffsetX;
            var y = point.X * M12 + point.Y * M22 + point.Z * M32 + OffsetY;
            var z = point.X * M13 + point.Y * M23 + point.Z * M33 + OffsetZ;
            var w = point.X * M14 + point.Y * M24 + point.Z * M34 + M44;
            return w == 1.0 ? new Point3D(x, y, z) : new Point3D(x / w, y / w, z / w);
        }

        public Vector3D Transform(Vector3D vector) =>
            new Vector3D(
                vector.X * M11 + vector.Y * M21 + vector.Z * M31,
                vector.X * M12 + vector.Y * M22 + vector.Z * M32,
                vector.X * M13 + vector.Y * M23 + vector.Z * M33);

        public static Matrix3D operator *(Matrix3D a, Matrix3D b) =>
            new Matrix3D(
                a.M11 * b.M11 + a.M12 * b.M21 + a.M13 * b.M31 + a.M14 * b.OffsetX,
                a.M11 * b.M12 + a.M12 * b.M22 + a.M13 * b.M32 + a.M14 * b.OffsetY,
                a.M11 * b.M13 + a.M12 * b.M23 + a.M13 * b.M33 + a.M14 * b.OffsetZ,
                a.M11 * b.M14 + a.M12 * b.M24 + a.M13 * b.M34 + a.M14 * b.M44,
                a.M21 * b.M11 + a.M22 * b.M21 + a.M23 * b.M31 + a.M24 * b.OffsetX,
                a.M21 * b.M12 + a.M22 * b.M22 + a.M23 * b.M32 + a.M24 * b.OffsetY,
                a.M21 * b.M13 + a.M22 * b.M23 + a.M23 * b.M33 + a.M24 * b.OffsetZ,
                a.M21 * b.M14 + a.M22 * b.M24 + a.M23 * b.M34 + a.M24 * b.M44,
                a.M31 * b.M11 + a.M32 * b.M21 + a.M33 * b.M31 + a.M34 * b.OffsetX,
                a.M31 * b.M12 + a.M32 * b.M22 + a.M33 * b.M32 + a.M34 * b.OffsetY,
                a.M31 * b.M13 + a.M32 * b.M23 + a.M33 * b.M33 + a.M34 * b.OffsetZ,
                a.M31 * b.M14 + a.M32 * b.M24 + a.M33 * b.M34 + a.M34 * b.M44,
                a.OffsetX * b.M11 + a.OffsetY * b.M21 + a.OffsetZ * b.M31 + a.M44 * b.OffsetX,
                a.OffsetX * b.M12 + a.OffsetY * b.M22 + a.OffsetZ * b.M32 + a.M44 * b.OffsetY,
                a.OffsetX * b.M13 + a.OffsetY * b.M23 + a.OffsetZ * b.M33 + a.M44 * b.OffsetZ,
                a.OffsetX * b.M14 + a.OffsetY * b.M24 + a.OffsetZ * b.M34 + a.M44 * b.M44);
    }
}
