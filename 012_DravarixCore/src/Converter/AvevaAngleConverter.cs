/*
 * Converts between angle text and a double in the user's angle format: text is parsed through a
 * PML batch, and numbers are formatted through a database double.
 */
using Aveva.Core.Database;
using Aveva.Core.PMLNet;
using Dravarix.Base.Addin.Infrastructure;

namespace Dravarix.Core.Converter
{
    public class AvevaAngleConverter : IConverter<double>
    {
        public bool TryParse(string text, out double value)
        {
            try
            {
                // The batch presets !ret to 0, reads the text as a Real in the !!angleFmt format,
                // adds 0deg and divides by 1deg so the returned value is a plain number.
                value = (double)Dravarix.Core.PmlNet.PmlCommands.RunBatch("!ret = 0", "!ret = (object Real(" + Dravarix.Core.PmlNet.PmlCommands.EnquoteString(text) + ", !!angleFmt) + 0deg) / 1deg", "return !ret");
                return true;
            }
            catch (PMLNetException)
            {
                // A PML parse failure arrives as PMLNetException; NaN goes with the false result.
                value = double.NaN;
                return false;
            }
        }

        public string Format(double value)
        {
            return DbDouble.Create(value).ToString(PmlConverter.UserAngleFormat);
        }
    }
}
