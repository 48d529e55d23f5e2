/*
 * Holds bore/diameter sizes in insertion order and finds the first one whose diameter lies within
 * a requested range, using a fixed comparison precision.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Pipework.AssemblyKits.PipeDimensions
{
    internal class PipeSizeProvider : IPipeSizeProvider
    {
        private const double EQUALITY_PRECISION = 0.01;

        private readonly List<IPipeSize> _pipeSizes = new List<IPipeSize>();

        public void Add(int bore, double diameter)
        {
            this._pipeSizes.Add(PipeSize.Create(bore, diameter));
        }

        /// <summary>
        /// Both bounds are inclusive, and the same precision is passed to both comparisons.
        /// </summary>
        private bool DoesPipeSizeMatchDiameters(IPipeSize ps, double minDiameter, double maxDiameter)
        {
            bool isGreaterOrEqual = ps.Diameter.IsGreaterOrEqualThen(minDiameter, EQUALITY_PRECISION);
            bool isLessOrEqual = ps.Diameter.IsLessOrEqualThen(maxDiameter, EQUALITY_PRECISION);

            return isGreaterOrEqual && isLessOrEqual;
        }

        public IPipeSize GetFirstMatchOrNull(double minDiameter, double maxDiameter)
        {
            // The order of Add calls decides the winner: with bore 15 (21.3) added before bore 20
            // (26.9), a range of 20 to 30 returns bore 15; when nothing matches, the result is
            // null.
            return this._pipeSizes.FirstOrDefault(ps => DoesPipeSizeMatchDiameters(ps, minDiameter, maxDiameter));
        }

        public bool TryGetFirstMatch(double minDiameter, double maxDiameter, out IPipeSize pipeSize)
        {
            pipeSize = this._pipeSizes.FirstOrDefault(ps => DoesPipeSizeMatchDiameters(ps, minDiameter, maxDiameter));

            return pipeSize != null;
        }
    }
}
