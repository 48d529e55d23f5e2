/*
 * Parses distance text by running a PML batch with the user's distance format, and formats
 * millimetre values with that same format. Parse failures from PML become false with NaN.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Converter
{
    public class AvevaDistanceConverter : IConverter<double>
    {
        public bool TryParse(string text, out double value)
        {
            try
            {
                // Adding 0mm and dividing by 1mm turns the parsed distance into a plain number of
                // millimetres.
                value = (double)PmlCommands.RunBatch(new[]
                {
                    "!ret = 0",
                    $"!ret = (object Real({PmlCommands.EnquoteString(text)}, !!distanceFmt) + 0mm) / 1mm",
                    "return !ret",
                });
                return true;
            }
            catch (Aveva.Core.PMLNet.PMLNetException)
            {
                value = double.NaN;
                return false;
            }
        }

        public string Format(double value)
        {
            // The value is taken as millimetres and then written with the user's distance format.
            return DbDouble.Create(value, DbDoubleUnits.GetUnits(DbUnits.MM)).ToString(PmlConverter.UserDistanceFormat);
        }
    }
}
