/*
 * Converts 2D points both ways between the add-in's IXYPosition and AVEVA's D2Point, passing X and
 * Y straight across, as the 3D position converters do.
 */
namespace Dravarix.Core.Geometry
{
    using Dravarix.Base.Geometry;

    /// <summary>
    /// Extension Class for 2D Positions.
    /// </summary>
    public static class AvevaXYPositionExtensions
    {
        internal static Aveva.Core.Maths.Geometry.D2Point ToAvevaXYPoint(this IXYPosition position)
        {
            return Aveva.Core.Maths.Geometry.D2Point.Create(position.X, position.Y);
        }

        internal static IXYPosition ToIXYPosition(this Aveva.Core.Maths.Geometry.D2Point original)
        {
            // The result is built through the XYPositionExtensions.Create factory.
            return XYPositionExtensions.Create(original.X, original.Y);
        }
    }
}
