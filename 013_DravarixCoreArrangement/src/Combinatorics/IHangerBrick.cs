using Dravarix.Base.Catalog.Combination;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Arrangement.Combinatorics
{
    /// <summary>
    /// A brick of a hanger (pipe shoe, clamp, rod...) built from one catalogue component: its
    /// heights add up to the support's routing and physical height.
    /// </summary>
    public interface IHangerBrick : IBrick
    {
        ICatSpec CatSpec { get; }

        double PhysicalHeight { get; }

        double RoutingHeight { get; }
    }
}
