namespace Dravarix.Base.Geometry;

/// <summary>
/// Three orthogonal directions.
/// </summary>
public interface IOrientation
{
    IDirection X { get; }
    IDirection Y { get; }
    IDirection Z { get; }
}
