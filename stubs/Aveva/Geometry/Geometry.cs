// Stand-in of the CAD host's API (Aveva.Core.Geometry): positions (E/N/U in mm), directions,
// orientations (three axes), lines and planes, with the arithmetic the code asks of them. Text forms
// are "E 1 N 2 U 3" (also W/S/D), a direction also as "N 45 E" or one axis, an orientation as
// "Y is <direction> and Z is <direction>"; ToString writes forms that Parse reads back.
using System;
using System.Globalization;
using System.Linq;
using Aveva.Core.Utilities.Messaging;

namespace Aveva.Core.Geometry
{
    /// <summary>Plain 3D vector arithmetic shared by the geometry types.</summary>
    internal struct V3
    {
        internal readonly double X, Y, Z;

        internal V3(double x, double y, double z) { X = x; Y = y; Z = z; }

        public static V3 operator +(V3 a, V3 b) => new V3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static V3 operator -(V3 a, V3 b) => new V3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static V3 operator *(V3 a, double f) => new V3(a.X * f, a.Y * f, a.Z * f);

        internal double Dot(V3 b) => X * b.X + Y * b.Y + Z * b.Z;
        internal V3 Cross(V3 b) => new V3(Y * b.Z - Z * b.Y, Z * b.X - X * b.Z, X * b.Y - Y * b.X);
        internal double Length => Math.Sqrt(Dot(this));
        internal V3 Unit => Length > 0 ? this * (1 / Length) : this;

        /// <summary>This rotated about a unit axis by an angle in degrees (right hand).</summary>
        internal V3 RotateAbout(V3 axis, double degrees)
        {
            var a = degrees * Math.PI / 180;
            var k = axis.Unit;
            return this * Math.Cos(a) + k.Cross(this) * Math.Sin(a) + k * (k.Dot(this) * (1 - Math.Cos(a)));
        }

        internal static double Angle(V3 a, V3 b) =>
            Math.Acos(Math.Max(-1, Math.Min(1, a.Unit.Dot(b.Unit)))) * 180 / Math.PI;

        /// <summary>Reads "E 1 N 2 U 3" (axes W/S/D negative, X/Y/Z as E/N/U, lengths may end in "mm").</summary>
        internal static bool TryParseComponents(string[] tokens, out V3 value)
        {
            value = default;
            if (tokens.Length == 0 || tokens.Length % 2 != 0) return false;
            for (int i = 0; i < tokens.Length; i += 2)
            {
                if (!TryAxis(tokens[i], out var axis) || !TryNumber(tokens[i + 1], out var number)) return false;
                value += axis * number;
            }
            return true;
        }

        /// <summary>Reads "N", "-X", "N 45 E", "N 45 E 30 U": rotate the first axis towards the next ones.</summary>
        internal static bool TryParseAngles(string[] tokens, out V3 value)
        {
            value = default;
            if (tokens.Length % 2 != 1 || !TryAxis(tokens[0], out value)) return false;
            for (int i = 1; i < tokens.Length; i += 2)
            {
                if (!TryNumber(tokens[i], out var angle) || !TryAxis(tokens[i + 1], out var towards)) return false;
                var a = angle * Math.PI / 180;
                value = value.Unit * Math.Cos(a) + towards * Math.Sin(a);
            }
            return true;
        }

        internal static bool TryAxis(string token, out V3 axis)
        {
            var sign = token.StartsWith("-") ? -1 : 1;
            switch (token.TrimStart('-', '+').ToUpperInvariant())
            {
                case "E": case "X": axis = new V3(sign, 0, 0); return true;
                case "W": axis = new V3(-sign, 0, 0); return true;
                case "N": case "Y": axis = new V3(0, sign, 0); return true;
                case "S": axis = new V3(0, -sign, 0); return true;
                case "U": case "Z": axis = new V3(0, 0, sign); return true;
                case "D": axis = new V3(0, 0, -sign); return true;
                default: axis = default; return false;
            }
        }

        private static bool TryNumber(string token, out double number) =>
            double.TryParse(token.EndsWith("mm", StringComparison.OrdinalIgnoreCase) ? token.Substring(0, token.Length - 2) : token,
                NumberStyles.Float, CultureInfo.InvariantCulture, out number);

        internal static string[] Tokens(string text) =>
            (text ?? "").Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

        internal static string Format(double value) => value.ToString("R", CultureInfo.InvariantCulture);

        internal string Components => $"E {Format(X)} N {Format(Y)} U {Format(Z)}";
    }

    public class Position
    {
        internal readonly V3 V;

        internal Position(V3 v) { V = v; }

        public static Position Create() => new Position(default);

        public static Position Create(double x, double y, double z) => new Position(new V3(x, y, z));

        /// <summary>The position of a text; the origin when the text is not a position.</summary>
        public static Position Create(string text) => Parse(text, out var position, out _) ? position : Create();

        public static bool Parse(string text, out Position position, out PdmsMessage message)
        {
            var ok = V3.TryParseComponents(V3.Tokens(text), out var v);
            position = ok ? new Position(v) : null;
            message = ok ? null : new PdmsMessage($"Not a position: '{text}'");
            return ok;
        }

        public double X => V.X;
        public double Y => V.Y;
        public double Z => V.Z;

        public double Distance(Position other) => (V - other.V).Length;

        public override string ToString() => V.Components;
    }

    public class Direction
    {
        internal V3 V;

        internal Direction(V3 v) { V = v; }

        public static Direction Create() => new Direction(new V3(0, 0, 1));

        internal static Direction Create(double east, double north, double up) => new Direction(new V3(east, north, up));

        /// <summary>The direction of a text; Up when the text is not a direction.</summary>
        public static Direction Create(string text) => Parse(text, out var direction, out _) ? direction : Create();

        public static bool Parse(string text, out Direction direction, out PdmsMessage message)
        {
            var tokens = V3.Tokens(text);
            var ok = (V3.TryParseAngles(tokens, out var v) || V3.TryParseComponents(tokens, out v)) && v.Length > 0;
            direction = ok ? new Direction(v.Unit) : null;
            message = ok ? null : new PdmsMessage($"Not a direction: '{text}'");
            return ok;
        }

        public double East { get => V.X; set => V = new V3(value, V.Y, V.Z); }
        public double North { get => V.Y; set => V = new V3(V.X, value, V.Z); }
        public double Up { get => V.Z; set => V = new V3(V.X, V.Y, value); }

        public bool IsParallel(Direction other) => V3.Angle(V, other.V) < 0.001;

        public bool IsAntiParallel(Direction other) => V3.Angle(V, other.V) > 179.999;

        public Direction Midway(Direction other) => new Direction((V.Unit + other.V.Unit).Unit);

        public void RotateAbout(Direction axis, double degrees) => V = V.RotateAbout(axis.V, degrees);

        /// <summary>Turns this by an angle towards another direction, in the plane of both.</summary>
        public void RotateTowards(Direction other, double degrees)
        {
            var axis = V.Cross(other.V);
            if (axis.Length > 0) V = V.RotateAbout(axis, degrees);
        }

        public override string ToString()
        {
            var u = V.Unit;
            var axis = new[] { "E", "W", "N", "S", "U", "D" }
                .FirstOrDefault(a => V3.TryAxis(a, out var d) && (d - u).Length < 1e-12);
            return axis ?? u.Components;
        }
    }

    /// <summary>Three perpendicular unit axes.</summary>
    public class Orientation
    {
        internal V3 X, Y, Z;

        private Orientation(V3 x, V3 y, V3 z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        internal static Orientation Create() => new Orientation(new V3(1, 0, 0), new V3(0, 1, 0), new V3(0, 0, 1));

        internal static Orientation Create(Direction x, Direction y, Direction z) => new Orientation(x.V, y.V, z.V);

        /// <summary>Reads "Y is N and Z is U" (any two of X, Y, Z); the identity when the text is not an orientation.</summary>
        public static Orientation Create(string text)
        {
            var parts = (text ?? "").Split(new[] { " and ", " AND ", " And " }, StringSplitOptions.None);
            if (parts.Length != 2) return Create();
            V3? x = null, y = null, z = null;
            foreach (var part in parts)
            {
                var tokens = V3.Tokens(part);
                if (tokens.Length < 3 || !tokens[1].Equals("is", StringComparison.OrdinalIgnoreCase)
                    || !Direction.Parse(string.Join(" ", tokens.Skip(2)), out var d, out _)) return Create();
                switch (tokens[0].ToUpperInvariant())
                {
                    case "X": x = d.V; break;
                    case "Y": y = d.V; break;
                    case "Z": z = d.V; break;
                    default: return Create();
                }
            }
            if (x == null) x = y.Value.Cross(z.Value).Unit;
            else if (y == null) y = z.Value.Cross(x.Value).Unit;
            else z = x.Value.Cross(y.Value).Unit;
            return new Orientation(x.Value, y.Value, z.Value);
        }

        public Direction XDir() => new Direction(X);
        public Direction YDir() => new Direction(Y);
        public Direction ZDir() => new Direction(Z);

        public void Rotate(Direction axis, double degrees)
        {
            X = X.RotateAbout(axis.V, degrees);
            Y = Y.RotateAbout(axis.V, degrees);
            Z = Z.RotateAbout(axis.V, degrees);
        }

        public override string ToString() => $"Y is {YDir()} and Z is {ZDir()}";
    }

    /// <summary>A line through a start point, with an end point or a direction.</summary>
    public class Line
    {
        private Line(Position start, Position end)
        {
            Start = start;
            End = end;
        }

        public static Line Create(Position start, Position end) => new Line(start, end);

        public static Line Create(Position start, Direction direction) => new Line(start, new Position(start.V + direction.V.Unit));

        public static Line Create(Direction direction, Position start) => Create(start, direction);

        public Position Start { get; }

        public Position End { get; }

        public Direction Direction() => new Direction((End.V - Start.V).Unit);

        public Position NearestPoint(Position position)
        {
            var d = (End.V - Start.V).Unit;
            return new Position(Start.V + d * (position.V - Start.V).Dot(d));
        }

        public double Distance(Position position) => position.Distance(NearestPoint(position));

        public bool IsOnLine(Position position) => Distance(position) < 1e-3;

        public Position Intersection(Plane plane)
        {
            var d = (End.V - Start.V).Unit;
            var n = plane.Normal().V;
            var t = (plane.Position.V - Start.V).Dot(n) / d.Dot(n);
            return new Position(Start.V + d * t);
        }

        /// <summary>The point of this line nearest to the other line (their crossing when they meet).</summary>
        public Position Intersection(Line other)
        {
            var d1 = (End.V - Start.V).Unit;
            var d2 = (other.End.V - other.Start.V).Unit;
            var w = Start.V - other.Start.V;
            var b = d1.Dot(d2);
            var denominator = 1 - b * b;
            var t = denominator == 0 ? 0 : (b * d2.Dot(w) - d1.Dot(w)) / denominator;
            return new Position(Start.V + d1 * t);
        }
    }

    public class Plane
    {
        private readonly Direction NormalDirection;

        private Plane(Direction normal, Position position)
        {
            NormalDirection = normal;
            Position = position;
        }

        public static Plane Create(Direction normal, Position position) => new Plane(normal, position);

        public Position Position { get; }

        public Direction Normal() => NormalDirection;
    }

    /// <summary>Named by the code in an alias only.</summary>
    public class Vector
    {
    }
}

namespace Aveva.Core.Geometry.Paml
{
    /// <summary>The namespace is imported by the code; nothing in it is used.</summary>
    internal static class NamespaceMarker
    {
    }
}
