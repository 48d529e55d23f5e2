/*
 * Parses and formats plain numbers in the invariant culture, independent of the user's locale
 * settings.
 */
using Dravarix.Base.Addin.Infrastructure;

namespace Dravarix.Core.Converter
{
    public class AvevaNumberConverter : IConverter<double>
    {
        public bool TryParse(string text, out double value)
        {
            // Thousands separators are accepted, so "1,234.5" parses as 1234.5.
            return double.TryParse(text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out value);
        }

        public string Format(double value)
        {
            // At most eleven decimals are kept and trailing zeros are dropped, so 2.50 becomes
            // "2.5".
            return value.ToString("0.###########", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
