/*
 * Converts numbers between a stored default unit and a display unit: a display value times
 * DefaultToUnitDivisor gives the default value, and dividing by it and rounding to DecimalPlaces
 * turns it back. Parsing strips the symbol of the first matching unit and converts the rest to the
 * default unit. The formatting helpers append " " plus Symbol and return an empty string for null
 * or non-positive input. DoubleUnit only rounds, because its divisor is 1. UnitExtensions stores
 * length and mass unit choices in a ToolConfig by their symbol.
 */
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Base.Catalog.Data;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Dravarix.Base.Catalog.Listing
{
    public abstract class Unit
    {
        protected Unit(string symbol, string singleHeaderKey, string totalHeaderKey, double defaultToUnitDivisor = 1.0, int decimalPlaces = 2)
        {
            Symbol = symbol;
            SingleHeaderKey = singleHeaderKey;
            TotalHeaderKey = totalHeaderKey;
            DefaultToUnitDivisor = defaultToUnitDivisor;
            DecimalPlaces = decimalPlaces;
        }

        public string Symbol { get; }

        public string SingleHeaderKey { get; }

        public string TotalHeaderKey { get; }

        protected double DefaultToUnitDivisor { get; }

        public int DecimalPlaces { get; }

        /// <summary>
        /// The first unit, in enumeration order, whose Symbol ends the string decides the result,
        /// and later units are not tried even if its parse fails. A unit with an empty Symbol
        /// matches every string. Example: with a unit of symbol "cm" and divisor 10, "12.5 cm"
        /// becomes "12.5" and then 125. Only a decimal point is allowed, so "-3 cm" or "1,000 cm"
        /// fails to parse and gives 0. No matching symbol also gives 0.
        /// </summary>
        internal static double ParseAndConvertToDefaultOrZero(string? valueString, IEnumerable<Unit> availableUnits)
        {
            if(string.IsNullOrEmpty(valueString))
            {
                return 0;
            }

            foreach(var unit in availableUnits)
            {
                if(valueString.EndsWith(unit.Symbol))
                {
                    if(double.TryParse(valueString.Substring(0, valueString.Length - unit.Symbol.Length).Trim(), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var value))
                    {
                        return value * unit.DefaultToUnitDivisor;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Divides by the divisor and rounds with Math.Round, which rounds midpoints to even by
        /// default. Example: 125 with divisor 10 and 2 places gives 12.5.
        /// </summary>
        public double? ToFormatOrNull(double? value)
        {
            if(value is null)
            {
                return null;
            }
            return Math.Round(value.Value / DefaultToUnitDivisor, DecimalPlaces);
        }

        [NotNull]
        public string ToFormatWithSymbolOrEmpty(double? value)
        {
            // The pattern rejects the null that ToFormatOrNull returns for null input.
            if(ToFormatOrNull(value) is not { } temp)
            {
                return "";
            }

            // Interpolating a double uses the current culture, so the decimal separator can differ
            // from the invariant one that parsing expects.
            return $"{temp} {Symbol}";
        }

        [NotNull]
        public string ToFormatWithSymbolIfGreaterZeroOrEmpty(double? value)
        {
            // The test uses the rounded value. With divisor 1 and 2 places, 0.004 rounds to 0 and
            // yields "".
            if(ToFormatOrNull(value) is not { } formatted || !(formatted > 0))
            {
                return ""; 
            }

            return $"{formatted} {Symbol}";
        }

        [NotNull]
        public string AddSymbolIfGreaterZeroOrEmpty(double? value)
        {
            // Covers null, zero, negative values and NaN. Unlike the methods above, the value is
            // neither divided nor rounded before it is printed.
            if(!(value is > 0))
            {
                return "";
            }

            return $"{value.Value} {Symbol}";
        }
    }

    public class DoubleUnit : Unit
    {
        /// <summary>
        /// Symbol and both header keys are empty and the divisor is 1, so only rounding to
        /// decimalPlaces takes effect.
        /// </summary>
        public DoubleUnit(int decimalPlaces)
            : base("", "", "", 1.0, decimalPlaces)
        {
        }

        /// <summary>
        /// Shared instance that rounds to one decimal place.
        /// </summary>
        public static DoubleUnit SinglePlace { get; } = new DoubleUnit(1);
    }

    public static class UnitExtensions
    {
        /// <summary>
        /// Persists the unit as its Symbol under the key "LengthUnit". When the config sets it
        /// back, the stored string is passed to LengthUnit.GetOrMm.
        /// </summary>
        public static void Add(this ToolConfig config, Func<LengthUnit> getAction, Action<LengthUnit> setAction)
        {
            config.Add(nameof(LengthUnit), () => getAction().Symbol, s => setAction(LengthUnit.GetOrMm(s)));
        }

        /// <summary>
        /// Same pattern for mass units, under the key "MassUnit", read back through
        /// MassUnit.GetOrKg.
        /// </summary>
        public static void Add(this ToolConfig config, Func<MassUnit> getAction, Action<MassUnit> setAction)
        {
            config.Add(nameof(MassUnit), () => getAction().Symbol, s => setAction(MassUnit.GetOrKg(s)));
        }
    }
}
