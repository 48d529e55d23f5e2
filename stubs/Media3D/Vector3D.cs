// Stand-in for WPF's System.Windows.Media.Media3D.Vector3D (PresentationCore, which Mono lacks):
// only the members this program calls, with WPF's meaning (angles in degrees, Normalize of zero gives NaN).
namespace System.Windows.Media.Media3D
{
    /// <summary>
    /// X, Y and Z have private setters here, unlike WPF, whose setters are public.
    /// </summary>
    public struct Vector3D
    {
        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double Z { get; private set; }

        public double Length => Math.Sqrt(LengthSquared);

        public double LengthSquared => X * X + Y * Y + Z * Z;

        /// <summary>
        /// Divides by Length directly, unlike WPF, which scales by the largest component first, so
        /// overflowing squares give zeros here.
        /// </summary>
        public void Normalize()
        {
            var length = Length;
            X /= length;
            Y /= length;
            Z /= length;
        }

        public static double DotProduct(Vector3D vector1, Vector3D vector2) =>
            vector1.X * vector2.X + vector1.Y * vector2.Y + vector1.Z * vector2.Z;

        public static Vector3D CrossProduct(Vector3D vector1, Vector3D vector2) =>
            new Vector3D(
                vector1.Y * vector2.Z - vector1.Z * vector2.Y,
                vector1.Z * vector2.X - vector1.X * vector2.Z,
                vector1.X * vector2.Y - vector1.Y * vector2.X);

        /// <summary>The angle between the two vectors in degrees, 0 to 180.</summary>
        public static double AngleBetween(Vector3D vector1, Vector3D vector2)
        {
            // Zero vectors give 0 here, since Atan2(0, 0) is 0; WPF gives NaN.
            var cross = CrossProduct(vector1, vector2).Length;
            var dot = DotProduct(vector1, vector2);
            return Math.Atan2(cross, dot) * 180.0 / Math.PI;
        }

        public static Vector3D Multiply(double scalar, Vector3D vector) => vector * scalar;

        public static Vector3D Multiply(Vector3D vector, double scalar) => vector * scalar;

        public static Vector3D operator *(Vector3D vector, double scalar) =>
            new Vector3D(vector.X * scalar, vector.Y * scalar, vector.Z * scalar);

        public static Vector3D operator *(double scalar, Vector3D vector) => vector * scalar;

        public static Vector3D operator /(Vector3D vector, double scalar) =>
            new Vector3D(vector.X / scalar, vector.Y / scalar, vector.Z / scalar);

        public static Vector3D operator *(Vector3D vector, Matrix3D matrix) => matrix.Transform(vector);

        public static Vector3D operator +(Vector3D vector1, Vector3D vector2) =>
            new Vector3D(vector1.X + vector2.X, vector1.Y + vector2.Y, vector1.Z + vector2.Z);

        public static Vector3D operator -(Vector3D vector1, Vector3D vector2) =>
            new Vector3D(vector1.X - vector2.X, vector1.Y - vector2.Y, vector1.Z - vector2.Z);

        public static Vector3D operator -(Vector3D vector) => new Vector3D(-vector.X, -vector.Y, -vector.Z);

        public override string ToString() => Point3D.Format(X, Y, Z);
    }
}
