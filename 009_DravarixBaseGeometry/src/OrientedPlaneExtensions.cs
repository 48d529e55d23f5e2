namespace Dravarix.Base.Geometry;

public static class OrientedPlaneExtensions
{
    /// <summary>
    /// Gets the final 3D position relative to the origin of this plane,
    /// by following this plane's orientation from this plane anchor to the
    /// specified x and y direction.
    /// </summary>
    public static IPosition GetPosition(this IOrientedPlane plane, IXYPosition xy)
    {
        var afterX = plane.AnchorPosition.Offset(plane.Orientation.X, xy.X);
        var afterY = afterX.Offset(plane.Orientation.Y, xy.Y);

        return afterY;
    }

    /// <summary>
    /// Converts the given absolute position to a position that is relative to the
    /// coordinate system of this plane.
    /// </summary>
    public static IXYPosition NearestOffsetTo(this IOrientedPlane plane, IPosition position)
    {
        var projectedPosition = plane.NearestPointTo(position);
        var xOffset = plane.AnchorPosition.DirectedDistance(plane.Orientation.X, projectedPosition);
        var yOffset = plane.AnchorPosition.DirectedDistance(plane.Orientation.Y, projectedPosition);

        return new XYPositionClass(xOffset, yOffset);
    }
}
