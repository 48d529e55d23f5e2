/*
 * Range property whose values and tolerances appear in captions through the distance formatting of
 * the infrastructure library.
 */
using Dravarix.Base.Addin.Infrastructure;

namespace Dravarix.Base.Catalog.Configuration
{
    public class DistanceRangeProperty : AbstractRangeProperty
    {
        public DistanceRangeProperty(string caption) : base(caption)
        {
        }

        protected override string FormatValue(double value)
        {
            return value.FormatAsDistance();
        }
    }
}
