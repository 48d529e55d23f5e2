namespace Dravarix.Base.Geometry;

/// <summary>
/// A line segment from Start to End
/// </summary>
public interface IBoundedLine
{
    IPosition Start { get; }
    IPosition End { get; }
    IDirection Direction { get; }

    /// <summary>
    /// The direction when Start and End are the same position.
    /// </summary>
    IDirection FallbackDirection { set; }

    double Length { get; }

    IPosition GetCenter();

    IUnboundedLine ToUnboundedLine();

    bool Contains(IPosition position);

    double Distance(IPosition position);

    IPosition NearestPointTo(IPosition position);

    IPosition NearestPointTo(IUnboundedLine other);
}
