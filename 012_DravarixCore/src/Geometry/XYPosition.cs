/*
 * Creates immutable 2D positions behind the IXYPosition interface, hiding the concrete class. It
 * converts them to and from the host's D2Point, or lifts them into 3D at zero height. Equality
 * compares X and Y exactly.
 */
using Aveva.Core.Geometry;
using Aveva.Core.Maths.Geometry;
using System;

namespace Dravarix.Core.Geometry
{
    using Dravarix.Base.Geometry;

    public static class XYPosition
    {
        public static IXYPosition Create(double x, double y) => new XYPositionClass(x, y);

        /// <summary>
        /// Plain Euclidean distance; for example, (0,0) to (3,4) gives 5.
        /// </summary>
        internal static double Distance(this IXYPosition from, IXYPosition to)
        {
            double dx = to.X - from.X;
            double dy = to.Y - from.Y;

            return Math.Sqrt(dx * dx + dy * dy);
        }

        internal static IXYPosition ToIXYPosition(this D2Point original) => original.ToXYPosition();

        internal static IXYPosition ToXYPosition(this D2Point original) => XYPosition.Create(original.X, original.Y);

        internal static D2Point ToD2Point(this IXYPosition position) => D2Point.Create(position.X, position.Y);

        public static IXYPosition Offset(this IXYPosition origin, double x = 0, double y = 0) => XYPosition.Create(origin.X + x, origin.Y + y);

        /// <summary>
        /// The result always lies at Z = 0.
        /// </summary>
        public static IPosition To3DPosition(this IXYPosition xyPosition) => new Dravarix.Base.Geometry.Position(xyPosition.X, xyPosition.Y, 0);

        private sealed class XYPositionClass : IXYPosition, IEquatable<IXYPosition>
        {
            public double X { get; }

            public double Y { get; }

            public XYPositionClass(double x, double y)
            {
                X = x;
                Y = y;
            }

            public override int GetHashCode() => this.X.GetHashCode() ^ this.Y.GetHashCode();

            public override bool Equals(object obj) => Equals(obj as IXYPosition);

            public bool Equals(IXYPosition other)
            {
                if (other == null)
                    return false;

                // Exact comparison: values that differ by rounding are unequal, and because == is
                // used, a NaN coordinate never equals anything.
                return X == other.X && Y == other.Y;
            }

            public override string ToString() => $"X: {this.X}; Y: {this.Y}";
        }
    }
}
