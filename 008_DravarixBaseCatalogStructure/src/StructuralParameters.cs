/*
 * Shared dimensions: a wall depth, the picture size, and a line width that can be changed at run
 * time.
 */
namespace Dravarix.Base.Catalog.Structure
{
    public static class StructuralParameters
    {
        /// <summary>
        /// The wall dpeth.
        /// </summary>
        public const double WALL_DEPTH = 20d;
        public const int PIC_SIZE = 512;

        /// <summary>
        /// This is not const; GraphicsExtensions reads it once for its Pen but again on every
        /// DrawPixel call.
        /// </summary>
        public static double LINE_WIDTH = 6d;
    }
}
