// Stand-in for WPF's System.Windows.Media.Media3D.Point3D (PresentationCore, which Mono lacks):
// only the members this program calls, with WPF's meaning.
using System.Globalization;

namespace System.Windows.Media.Media3D
{
    /// <summary>
    /// X, Y and Z have private setters here, so only the constructor and Offset change them, unlike
    /// WPF, whose setters are public.
    /// </summary>
    public struct Point3D
    {
        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double Z { get; private set; }

        public void Offset(double offsetX, double offsetY, double offsetZ)
        {
            X += offsetX;
            Y += offsetY;
            Z += offsetZ;
        }

        public static Point3D Add(Point3D point, Vector3D vector) => point + vector;

        public static Point3D operator +(Point3D point, Vector3D vector) =>
            new Point3D(point.X + vector.X, point.Y + vector.Y, point.Z + vector.Z);

        public static Point3D operator -(Point3D point, Vector3D vector) =>
            new Point3D(point.X - vector.X, point.Y - vector.Y, point.Z - vector.Z);

        public static Vector3D operator -(Point3D point1, Point3D point2) =>
            new Vector3D(point1.X - point2.X, point1.Y - point2.Y, point1.Z - point2.Z);

        public static explicit operator Vector3D(Point3D point) => new Vector3D(point.X, point.Y, point.Z);

        public override string ToString() => Format(X, Y, Z);

        /// <summary>"x,y,z" in the current culture; ';' separates where ',' is the decimal separator.</summary>
        internal static string Format(double x, double y, double z)
        {
            var culture = CultureInfo.CurrentCulture;
            var separator = culture.NumberFormat.NumberDecimalSeparator == "," ? ";" : ",";
            return string.Join(separator, x.ToString(culture), y.ToString(culture), z.ToString(culture));
        }
    }
}
