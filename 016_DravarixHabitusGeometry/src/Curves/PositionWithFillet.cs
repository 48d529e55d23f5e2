/*
 * An immutable polygon vertex paired with a fillet radius. ClosedCurves treats zero as a sharp
 * corner, and ArcSegment dispatches on the radius sign.
 */
namespace Dravarix.Habitus.Geometry.Curves;

public class PositionWithFillet
{
    public Point2D Position { get; }

    public double FilletRadius { get; }

    public double X => Position.X;

    public double Y => Position.Y;

    public PositionWithFillet(in Point2D pos, double filletRadius)
    {
        Position = pos;
        FilletRadius = filletRadius;
    }

    public override string ToString() => $"{Position} filletRadius={FilletRadius}";
}
