// Stand-in of the CAD host's API (Aveva.Core.Maths.Geometry): points, vectors, rigid transforms and
// oriented planes with their arithmetic. A transform's array form (WTRANS) is 12 numbers: the X, Y and
// Z axes of the frame, then its origin, all in world coordinates.
using Aveva.Core.Geometry;

namespace Aveva.Core.Maths.Geometry
{
    public class D2Point
    {
        private D2Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public static D2Point Create(double x, double y) => new D2Point(x, y);

        public double X { get; }

        public double Y { get; }
    }

    public class D3Point
    {
        internal readonly V3 V;

        internal D3Point(V3 v) { V = v; }

        public static D3Point Create(double x, double y, double z) => new D3Point(new V3(x, y, z));

        public double X => V.X;
        public double Y => V.Y;
        public double Z => V.Z;
    }

    public class D3Vector
    {
        internal readonly V3 V;

        internal D3Vector(V3 v) { V = v; }

        public static D3Vector Create(double x, double y, double z) => new D3Vector(new V3(x, y, z));

        public double X => V.X;
        public double Y => V.Y;
        public double Z => V.Z;
    }

    /// <summary>A frame: axes and origin in the outer coordinates; maps local to outer.</summary>
    public class D3Transform
    {
        private readonly V3 AxisX, AxisY, AxisZ, Origin;

        private D3Transform(V3 x, V3 y, V3 z, V3 origin)
        {
            AxisX = x;
            AxisY = y;
            AxisZ = z;
            Origin = origin;
        }

        public static D3Transform Create() => new D3Transform(new V3(1, 0, 0), new V3(0, 1, 0), new V3(0, 0, 1), default);

        /// <summary>From the 12-number array form; the identity when the array is shorter.</summary>
        public static D3Transform Create(double[] a) =>
            a == null || a.Length < 12 ? Create()
            : new D3Transform(new V3(a[0], a[1], a[2]), new V3(a[3], a[4], a[5]), new V3(a[6], a[7], a[8]), new V3(a[9], a[10], a[11]));

        internal static D3Transform Create(Direction x, Direction y, Direction z, Position origin) =>
            new D3Transform(new V3(x.East, x.North, x.Up), new V3(y.East, y.North, y.Up), new V3(z.East, z.North, z.Up),
                new V3(origin.X, origin.Y, origin.Z));

        internal double[] ToArray() => new[]
        {
            AxisX.X, AxisX.Y, AxisX.Z, AxisY.X, AxisY.Y, AxisY.Z, AxisZ.X, AxisZ.Y, AxisZ.Z, Origin.X, Origin.Y, Origin.Z,
        };

        private V3 Rotate(V3 v) => AxisX * v.X + AxisY * v.Y + AxisZ * v.Z;

        public D3Point Multiply(D3Point point) => new D3Point(Origin + Rotate(point.V));

        public D3Vector Multiply(D3Vector vector) => new D3Vector(Rotate(vector.V));

        /// <summary>This frame applied after the inner one.</summary>
        internal D3Transform Multiply(D3Transform inner) =>
            new D3Transform(Rotate(inner.AxisX), Rotate(inner.AxisY), Rotate(inner.AxisZ), Origin + Rotate(inner.Origin));

        /// <summary>The inverse of a rigid transform (orthonormal axes).</summary>
        public D3Transform Inverse()
        {
            var x = new V3(AxisX.X, AxisY.X, AxisZ.X);
            var y = new V3(AxisX.Y, AxisY.Y, AxisZ.Y);
            var z = new V3(AxisX.Z, AxisY.Z, AxisZ.Z);
            var inverse = new D3Transform(x, y, z, default);
            return new D3Transform(x, y, z, inverse.Rotate(Origin) * -1);
        }
    }

    /// <summary>A plane with an origin and two in-plane axes U and V.</summary>
    public class D3OrientedPlane
    {
        private readonly D3Point Origin;
        private readonly D3Vector U, V;

        private D3OrientedPlane(D3Point origin, D3Vector u, D3Vector v)
        {
            Origin = origin;
            U = u;
            V = v;
        }

        public static D3OrientedPlane Create(D3Point origin, D3Vector u, D3Vector v) =>
            new D3OrientedPlane(origin, new D3Vector(u.V.Unit), new D3Vector(v.V.Unit));

        public D3Point GetOrigin() => Origin;

        public D3Vector GetUAxis() => U;

        public D3Vector GetVAxis() => V;

        public D2Point ToLocal(D3Point point)
        {
            var d = point.V - Origin.V;
            return D2Point.Create(d.Dot(U.V), d.Dot(V.V));
        }

        public D3Point ToWorld(D2Point point) => new D3Point(Origin.V + U.V * point.X + V.V * point.Y);
    }
}

namespace Aveva.Core.Maths.Geometry.ExtensionMethods
{
    /// <summary>The namespace is imported by the code; nothing in it is used.</summary>
    internal static class NamespaceMarker
    {
    }
}
