/*
 * Extension methods turn double, nullable double and decimal values into int through Math.Round,
 * which by default rounds halves to the nearest even number.
 */
using System;
using System.Collections.Generic;

namespace Dravarix.Dralavik.DravaBex.Infrastructure
{
    internal static class Utils
    {
        internal static int? ToIntOrNull(this double? value) => value switch
        {
            null => new int?(),
            _ => new int?(value.GetValueOrDefault().ToInt())
        };

        /// <summary>
        /// NaN gives null here; otherwise 2.5 rounds to 2 and 3.5 rounds to 4.
        /// </summary>
        internal static int? ToIntOrNull(this double value) => double.IsNaN(value) ? new int?() : new int?((int)Math.Round(value));

        internal static int ToInt(this double value) => (int)Math.Round(value);
        internal static int ToInt(this decimal value) => (int)Math.Round(value);
    }
}
