/*
 * Describes an unbounded plane by an anchor position and a normal direction, with queries for
 * single positions.
 */
namespace Dravarix.Base.Geometry;

/// <summary>
/// Unbounded plane
/// </summary>
public interface IPlane
{
    IPosition AnchorPosition { get; }
    IDirection NormalDirection { get; }

    bool Contains(IPosition position);

    double Distance(IPosition position);

    IPosition NearestPointTo(IPosition position);
}
