/*
 * A vertex that also records a change in position and in fillet radius. ToString lists only the
 * nonzero changes.
 */
namespace Dravarix.Habitus.Geometry.Curves;

public class PositionWithFilletDelta : PositionWithFillet
{
    public Vector2D PositionChange { get; }

    public double FilletRadiusChange { get; }

    public PositionWithFilletDelta(in Point2D pos, double filletRadius, in Vector2D deltaPos, double deltaFilletRadius)
        : base(pos, filletRadius)
    {
        PositionChange = deltaPos;
        FilletRadiusChange = deltaFilletRadius;
    }

    public override string ToString()
    {
        var s = base.ToString();

        // Zero changes are left out, so an unchanged vertex prints exactly like its base class.
        if (PositionChange != new Vector2D(0, 0))
        {
            s += $" dpos={PositionChange}";
        }

        if (FilletRadiusChange != 0)
        {
            s += $" deltaRadius={FilletRadiusChange}";
        }

        return s;
    }
}
