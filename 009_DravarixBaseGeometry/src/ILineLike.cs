/*
 * Declares one query for the position where a line-like shape meets a plane.
 */
namespace Dravarix.Base.Geometry;

public interface ILineLike
{
    IPosition IntersectionOrNull(IPlane plane);
}
