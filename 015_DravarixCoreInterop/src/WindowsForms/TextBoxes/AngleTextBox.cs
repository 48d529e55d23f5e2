/*
 * Numeric text box for angles: PmlConverter.TryParseAngle reads the input, and FormatAsAngle
 * writes the value back.
 */
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Utils;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Interop.WindowsForms.TextBoxes
{
    public class AngleTextBox : NumericTextBox
    {
        public AngleTextBox()
        {
            if (this.InDesignMode())
                return;

            FormatValueFunc = d => Value.FormatAsAngle();
        }

        protected override bool TryParseText(string text, out double value) =>
            PmlConverter.TryParseAngle(text, out value);
    }
}
