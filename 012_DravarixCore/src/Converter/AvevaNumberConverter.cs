using Dravarix.Base.Addin.Infrastructure;

namespace Dravarix.Core.Converter
{
    public class AvevaNumberConverter : IConverter<double>
    {
        public bool TryParse(string text, out double value)
        {
            return double.TryParse(text, out value);
        }

        public string Format(double value)
        {
            return value.ToString("0.###########", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
