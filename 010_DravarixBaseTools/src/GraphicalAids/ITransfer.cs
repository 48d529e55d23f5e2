/*
 * Describes a transformation that is applied in the same way to positions and orientations, and
 * carries an optional offset direction and distance.
 */
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Tools.GraphicalAids
{
    public interface ITransfer
    {
        IDirection? OffsetDirection { get; }
        double OffsetDistance { get; }
        IPosition Transfer(IPosition origin);
        IOrientation Transfer(IOrientation orientation);
    }
}
