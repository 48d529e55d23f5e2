/*
 * Groups linkage bricks by rod size under one connection type, so a clamp group can look up the
 * bricks that fit a given rod. Only sizes passed to the constructor get a list, and GetBricksByRod
 * returns an empty sequence for any other size.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;

namespace Dravarix.Base.Catalog.Pipework.AssemblyKits
{
    public class LinkagePalette
    {
        protected IDictionary<RodSize, IList<IBrick>> BricksByRod { get; }

        public LinkagePalette(ConnectionType connectionType, params RodSize[] sizes)
        {
            ConnectionType = connectionType;
            BricksByRod = new Dictionary<RodSize, IList<IBrick>>();

            foreach (var size in sizes)
            {
                // Indexer assignment means a repeated size just replaces its list with a fresh
                // empty one instead of throwing.
                this.BricksByRod[size] = new List<IBrick>();
            }
        }

        public ConnectionType ConnectionType { get; }

        public IEnumerable<IBrick> GetBricksByRod(RodSize size)
        {
            IList<IBrick> bricksBySize;

            if (!BricksByRod.TryGetValue(size, out bricksBySize))
            {
                return Enumerable.Empty<IBrick>();
            }

            return bricksBySize;
        }
    }
}
