/*
 * Defines the kilogram and pound mass units with weight column captions, and offers parsing
 * against them plus lookup by symbol that falls back to Kilogram.
 */
using System.Linq;
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.Listing
{
    public class MassUnit : Unit
    {
        public static MassUnit Kilogram { get; set; } = new MassUnit("kg", decimalPlaces: 2);
        public static MassUnit Pound { get; } = new MassUnit("lbs", 0.45359237, 2);

        /// <summary>
        /// Built from Kilogram's value at type initialization. Assigning Kilogram later changes the
        /// GetOrKg fallback but not this array.
        /// </summary>
        public static MassUnit[] All { get; } = {Kilogram, Pound};


        public MassUnit(string symbol, double defaultToUnitDivisor = 1, int decimalPlaces = 2)
            : base(
                symbol, "COLUMN WEIGHT SINGLE [" + symbol.ToUpperInvariant() + "]",
                "COLUMN WEIGHT TOTAL [" + symbol.ToUpperInvariant() + "]", defaultToUnitDivisor, decimalPlaces) { }

        public static double ParseAndConvertToDefaultOrZero(string valueString)
        {
            return ParseAndConvertToDefaultOrZero(valueString, All);
        }

        public static MassUnit GetOrKg(string symbol)
        {
            // An unknown or null symbol, e.g. "t", returns Kilogram.
            return All.FirstOrDefault(u => u.Symbol == symbol) ?? Kilogram;
        }
    }
}
