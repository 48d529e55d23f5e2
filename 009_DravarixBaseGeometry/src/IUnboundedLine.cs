/*
 * Describes an unbounded line by a start position and a direction. Its queries give positions
 * along the line, points where it meets planes, and distances and nearest points to positions,
 * bounded lines and unbounded lines.
 */
namespace Dravarix.Base.Geometry;

/// <summary>
/// A geometric line defined by position and direction
/// </summary>
public interface IUnboundedLine
{
    IPosition Start { get; }
    IDirection Direction { get; }

    IPosition GetPosition(double distance);

    double Distance(IPosition position);

    double Distance(IBoundedLine other);

    double Distance(IUnboundedLine other);

    IPosition IntersectionOrNull(IPlane plane);

    IPosition NearestPointTo(IPosition position);

    IPosition NearestPointTo(IBoundedLine other);

    IPosition NearestPointTo(IUnboundedLine other);
}
