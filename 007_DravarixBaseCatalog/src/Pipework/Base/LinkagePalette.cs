/*
 * Holds, per rod size, the bricks that a linkage of one group and connection type offers. The
 * sizes are fixed at construction, and each starts with an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;

namespace Dravarix.Base.Catalog.Pipework.Base
{
    public class LinkagePalette
    {
        public LinkagePaletteGroup Group { get; }
        protected IDictionary<RodSize, IList<IBrick>> BricksByRod { get; }

        public LinkagePalette(LinkagePaletteGroup group, ConnectionType connectionType, params RodSize[] sizes)
        {
            Group = group;
            ConnectionType = connectionType;
            BricksByRod = new Dictionary<RodSize, IList<IBrick>>();
            foreach (var size in sizes)
            {
                BricksByRod[size] = new List<IBrick>();
            }
        }

        public ConnectionType ConnectionType { get; }

        public IEnumerable<IBrick> GetBricksByRod(RodSize size)
        {
            // A size that was not listed yields an empty sequence rather than an error. RodSize
            // does not override equality, so lookups match it by reference.
            if (!BricksByRod.TryGetValue(size, out var bricks))
            {
                return Enumerable.Empty<IBrick>();
            }
            return bricks;
        }
    }
}
