/*
 * Pairs an origin with an orientation; both are get-only, set once by the constructor.
 */
namespace Dravarix.Base.Geometry;

public class CoordinateSystem : ICoordinateSystem
{
    public CoordinateSystem(IPosition origin, IOrientation orientation)
    {
        Origin = origin;
        Orientation = orientation;
    }

    public IPosition Origin { get; }
    public IOrientation Orientation { get; }
}
