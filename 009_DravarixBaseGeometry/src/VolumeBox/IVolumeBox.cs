using System.Collections.Generic;

namespace Dravarix.Base.Geometry.VolumeBox;

/// <summary>
/// Geometric volume box defined by a box coordinate system and ranges in all directions
/// </summary>
public interface IVolumeBox
{
    bool IsEmpty { get; }
    bool HasVolume { get; }
    bool IsBounded { get; }
    IPosition Center { get; }
    IOrientation Orientation { get; }
    IEnumerable<IPlane> InwardPointingFaces { get; }
    IEnumerable<IPosition> Corners { get; }

    double WidthAlong(IDirection direction);

    IVolumeBox Clone();

    void ExpandBy(double rx, double ry, double rz);

    void ExpandTo(params IPosition[] worldPositions);

    void ExpandTo(params IVolumeBox[] boxes);

    bool Contains(params IPosition[] worldPositions);
}
