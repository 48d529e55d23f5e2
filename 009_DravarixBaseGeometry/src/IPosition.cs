namespace Dravarix.Base.Geometry;

/// <summary>
/// x, y, z coordinates, in cm
/// </summary>
public interface IPosition
{
    double X { get; }
    double Y { get; }
    double Z { get; }

    double Distance(IPosition other);

    double DistanceSquared(IPosition other);
}
