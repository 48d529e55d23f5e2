/*
 * Numeric text box for distances: PmlConverter.TryParseDistance reads the input, FormatAsDistance
 * writes the value back, and MinimalChange is set to 0.25.
 */
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Utils;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Interop.WindowsForms.TextBoxes
{
    public class DistanceTextBox : NumericTextBox
    {
        public DistanceTextBox()
        {
            if (this.InDesignMode())
                return;

            MinimalChange = 0.25;
            FormatValueFunc = d => Value.FormatAsDistance();
        }

        protected override bool TryParseText(string text, out double value) =>
            PmlConverter.TryParseDistance(text, out value);
    }
}
