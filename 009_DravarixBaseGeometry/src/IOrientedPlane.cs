namespace Dravarix.Base.Geometry;

/// <summary>
/// A plane with an orientation: X and Y lie in the plane, Z is its normal.
/// </summary>
public interface IOrientedPlane : IPlane
{
    IOrientation Orientation { get; }
}
