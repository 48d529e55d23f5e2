using Dravarix.Base.Geometry.Geometry2D;

namespace Dravarix.Base.Catalog.Structure.Profiles
{
    /// <summary>
    /// Corners of a rectangle centred on the origin, in picture coordinates (y grows downwards):
    /// upper is -y, lower +y, left -x, right +x.
    /// </summary>
    public static class R2Utils
    {
        /// <summary>
        /// Upper left, upper right, lower left, lower right.
        /// </summary>
        public static IR2Position[] CreateQuad(double halfWidth, double halfDepth)
        {
            return new[]
            {
                R2.CreatePosition(-halfWidth, -halfDepth), R2.CreatePosition(halfWidth, -halfDepth),
                R2.CreatePosition(-halfWidth, halfDepth), R2.CreatePosition(halfWidth, halfDepth)
            };
        }

        /// <summary>
        /// Upper left, upper right.
        /// </summary>
        public static IR2Position[] CreateUpperPair(double halfWidth, double halfDepth)
        {
            return new[] { R2.CreatePosition(-halfWidth, -halfDepth), R2.CreatePosition(halfWidth, -halfDepth) };
        }

        /// <summary>
        /// Lower left, lower right.
        /// </summary>
        public static IR2Position[] CreateLowerPair(double halfWidth, double halfDepth)
        {
            return new[] { R2.CreatePosition(-halfWidth, halfDepth), R2.CreatePosition(halfWidth, halfDepth) };
        }

        /// <summary>
        /// Upper left, lower left.
        /// </summary>
        public static IR2Position[] CreateLeftPair(double halfWidth, double halfDepth)
        {
            return new[] { R2.CreatePosition(-halfWidth, -halfDepth), R2.CreatePosition(-halfWidth, halfDepth) };
        }

        /// <summary>
        /// Upper right, lower right.
        /// </summary>
        public static IR2Position[] CreateRightPair(double halfWidth, double halfDepth)
        {
            return new[] { R2.CreatePosition(halfWidth, -halfDepth), R2.CreatePosition(halfWidth, halfDepth) };
        }
    }
}
