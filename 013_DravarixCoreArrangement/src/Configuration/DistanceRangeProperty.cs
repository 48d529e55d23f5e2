/*
 * Range property whose values appear in captions formatted as distances. All requirement and state
 * behaviour comes from the base.
 */
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Arrangement.Configuration
{
    public class DistanceRangeProperty : AbstractRangeProperty
    {
        public DistanceRangeProperty(string caption) : base(caption)
        {
        }

        protected override string FormatValue(double value)
        {
            return PmlConverter.FormatAsDistance(value);
        }
    }
}
