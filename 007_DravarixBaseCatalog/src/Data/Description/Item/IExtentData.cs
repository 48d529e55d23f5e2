/*
 * Axis-wise minimum and maximum on X, Y and Z for an extent id, plus a validity flag. Note that
 * the id is spelled ExtendDravarixId here.
 */
using Dravarix.Base.Catalog.Data.Assortment;

namespace Dravarix.Base.Catalog.Data.Description.Item
{
    public interface IExtentData
    {
        string ExtendDravarixId { get; }

        double MinimumX { get; }
        double MaximumX { get; }
        double MinimumY { get; }
        double MaximumY { get; }
        double MinimumZ { get; }
        double MaximumZ { get; }
        bool IsValid { get; }
    }
}
