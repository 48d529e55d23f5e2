/*
 * Pairs an origin position with an orientation, the two members that describe a coordinate system.
 */
namespace Dravarix.Base.Geometry;

public interface ICoordinateSystem
{
    IPosition Origin { get; }
    IOrientation Orientation { get; }
}
