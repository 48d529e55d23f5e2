/*
 * Defines the millimeter and inch length units with their column captions, and offers parsing
 * against them plus lookup by symbol with a millimeter fallback.
 */
using System.Linq;
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.Listing
{
    public class LengthUnit : Unit
    {
        /// <summary>
        /// Captions embed the upper-cased symbol; e.g. "in" gives "COLUMN CUT LENGTH SINGLE [IN]".
        /// </summary>
        public LengthUnit(string symbol, double defaultToUnitDivisor = 1, int decimalPlaces = 2)
            : base(
                symbol, "COLUMN CUT LENGTH SINGLE [" + symbol.ToUpperInvariant() + "]",
                "COLUMN CUT LENGTH TOTAL [" + symbol.ToUpperInvariant() + "]", defaultToUnitDivisor, decimalPlaces) { }

        public static double ParseAndConvertToDefaultOrZero(string valueString)
        {
            return ParseAndConvertToDefaultOrZero(valueString, All);
        }


        public static LengthUnit Millimeter { get; } = new LengthUnit("mm", decimalPlaces: 0);
        public static LengthUnit Inch { get; } = new LengthUnit("in", 25.4, 2);

        /// <summary>
        /// Declared after the units because static initializers run in text order; placed earlier,
        /// it would hold nulls.
        /// </summary>
        public static LengthUnit[] All { get; } = {Millimeter, Inch};

        public static LengthUnit GetOrMm(string symbol)
        {
            return All.FirstOrDefault(u => u.Symbol == symbol) ?? Millimeter;
        }
    }
}
