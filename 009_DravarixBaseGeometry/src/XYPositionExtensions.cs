using System;

namespace Dravarix.Base.Geometry {
    /// <summary>
    /// Extension methods for X and Y position values.
    /// </summary>
    public static class XYPositionExtensions {
        public static IXYPosition Create(this double x, double y) {
            return new XYPositionClass(x, y);
        }

        public static double Distance(this IXYPosition from, IXYPosition to) {
            double x = to.X - from.X;
            double y = to.Y - from.Y;
            return Math.Sqrt(x * x + y * y);
        }

        public static IXYPosition Offset(this IXYPosition origin, double x = 0, double y = 0) {
            return Create(origin.X + x, origin.Y + y);
        }

        public static IPosition To3DPosition(this IXYPosition xyPosition) {
            return new Position(xyPosition.X, xyPosition.Y, 0);
        }

        private static IDirection To3DDirection(this IXYPosition xyDirection) {
            return new Direction(xyDirection.X, xyDirection.Y, 0);
        }

        /// <summary>
        /// Calculates the oriented angle from the fromDirection to the toDirection about the up direction.
        /// </summary>
        public static double Angle(this IXYPosition fromDirection, IXYPosition toDirection, int? digitsToRound = 1) {
            return fromDirection.To3DDirection().OrientedAngle(toDirection.To3DDirection(), Direction.Up, digitsToRound);
        }
    }
}
