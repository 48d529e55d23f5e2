using System.Numerics;

namespace Dravarix.Base.Geometry.Geometry2D {
    /// <summary>
    /// 2D geometry factory for positions and directions.
    /// </summary>
    /// <see cref="Geometry.R3Position"/>
    /// <see cref="R3Direction"/>
    public static class R2 {
        /// <summary>
        /// This tolerance is very smaller than machine's programmable resolution, so could be absorbed into resolution margin.
        /// </summary>
        public const double TOLERANCE = 0.000001;

        /// <summary>
        /// Origin position at x0 y0.
        /// </summary>
        public static readonly IR2Position Origin = CreatePosition(0.0, 0.0);

        /// <summary>
        /// East direction along positive X axis.
        /// </summary>
        public static readonly IR2Direction East = CreateDirection(1.0, 0.0);

        /// <summary>
        /// West direction along negative X axis.
        /// </summary>
        public static readonly IR2Direction West = CreateDirection(-1.0, 0.0);

        /// <summary>
        /// North direction along positive Y axis.
        /// </summary>
        public static readonly IR2Direction North = CreateDirection(0.0, 1.0);

        /// <summary>
        /// South direction along negative Y axis.
        /// </summary>
        public static readonly IR2Direction South = CreateDirection(0.0, -1.0);

        /// <summary>
        /// Factory method for creating an instance of <see cref="Geometry.R2Position"/> with given X and Y axial values in meter.
        /// </summary>
        /// <param name="vector">X and Y axial values in meter.</param>
        public static IR2Position CreatePosition(Vector2 vector) {
            return new R2Position(vector);
        }

        /// <summary>
        /// Factory method for creating an instance of <see cref="Geometry.R2Position"/> with given X, Y axial values in meter.
        /// </summary>
        /// <param name="x">X axial value in meter.</param>
        /// <param name="y">Y axial value in meter.</param>
        public static IR2Position CreatePosition(double x, double y) {
            return new R2Position(x, y);
        }

        /// <summary>
        /// Factory method for creating an instance of <see cref="Geometry.R2Direction"/> with given X, Y 2d orientated coordinates as ratio.
        /// </summary>
        /// <param name="x">X coordinate as ratio.</param>
        /// <param name="y">Y coordinate as ratio.</param>
        public static IR2Direction CreateDirection(double x, double y) {
            return new R2Direction(x, y, true);
        }

        public static IR2CircleSegment CreateCircleSegment(IR2Position cornerPosition, IR2Position startPoint, IR2Position endPoint, double radius) {
            return new R2CircleSegment(radius, cornerPosition, cornerPosition.AsDirectionTo(startPoint), cornerPosition.AsDirectionTo(endPoint));
        }
    }
}
