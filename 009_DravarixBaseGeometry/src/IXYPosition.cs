namespace Dravarix.Base.Geometry;

/// <summary>
/// x, y coordinates
/// </summary>
public interface IXYPosition
{
    double X { get; }
    double Y { get; }
}
