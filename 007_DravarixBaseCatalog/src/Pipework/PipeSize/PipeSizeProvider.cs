/*
 * Keeps pipe sizes in the order they were added and finds the first one whose diameter lies
 * between a minimum and a maximum. Each bound is compared using the EQUALITY_PRECISION tolerance.
 * Both lookups use the same predicate, so the earliest matching size wins. One returns null when
 * nothing matches; the other returns false.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Pipework.PipeSize
{
    internal class PipeSizeProvider : IPipeSizeProvider
    {
        /// <summary>
        /// The tolerance passed to both bound comparisons, so a diameter within about this margin
        /// of min or max is not judged exactly.
        /// </summary>
        private const double EQUALITY_PRECISION = 0.01;

        private readonly List<IPipeSize> _pipeSizes = new List<IPipeSize>();

        /// <inheritdoc />
        public void Add(int bore, double diameter)
        {
            _pipeSizes.Add(PipeSize.Create(bore, diameter));
        }

        private bool DoesPipeSizeMatchDiameters(IPipeSize ps, double minDiameter, double maxDiameter)
        {
            var matches1 = ps.Diameter.IsGreaterOrEqualThen(minDiameter, EQUALITY_PRECISION);
            var matches2 = ps.Diameter.IsLessOrEqualThen(maxDiameter, EQUALITY_PRECISION);

            return matches1 && matches2;
        }

        /// <inheritdoc />
        public IPipeSize GetFirstMatchOrNull(double minDiameter, double maxDiameter)
        {
            // Returns null when the list is empty or no size falls in range.
            return _pipeSizes.FirstOrDefault(ps => DoesPipeSizeMatchDiameters(ps, minDiameter, maxDiameter));
        }

        /// <inheritdoc />
        public bool TryGetFirstMatch(double minDiameter, double maxDiameter, out IPipeSize pipeSize)
        {
            pipeSize = _pipeSizes.FirstOrDefault(ps => DoesPipeSizeMatchDiameters(ps, minDiameter, maxDiameter));
            // FirstOrDefault gives null when nothing matches, so the result follows the out value.
            return pipeSize != null;
        }
    }
}
