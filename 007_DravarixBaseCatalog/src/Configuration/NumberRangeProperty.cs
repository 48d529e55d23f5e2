/*
 * Range property that writes values with the invariant culture, so captions always use a dot as
 * the decimal separator.
 */
using System.Globalization;

namespace Dravarix.Base.Catalog.Configuration
{
    public class NumberRangeProperty : AbstractRangeProperty
    {
        public NumberRangeProperty(string caption) : base(caption)
        {
        }

        protected override string FormatValue(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
