/*
 * Extension helpers on double for tolerance-based comparisons, conversion to int by rounding or
 * ceiling, and absolute value.
 */
using System;

namespace Dravarix.Base.Utils
{
    public static class DoubleComparisons
    {
        /// <summary>
        /// The bound is inclusive: 5.0 and 5.25 with tolerance 0.25 count as equal.
        /// </summary>
        public static bool IsEqualWith(this double value, double other, double tolerance)
        {
            return Math.Abs(value - other) <= tolerance;
        }

        /// <summary>
        /// Lowers the bound by the tolerance, so 4.95 counts as at least 5 with tolerance 0.1.
        /// </summary>
        public static bool IsGreaterOrEqualThen(this double value, double other, double tolerance)
        {
            return value >= other - tolerance;
        }

        public static bool IsLessOrEqualThen(this double value, double other, double tolerance)
        {
            return value <= other + tolerance;
        }

        public static int ToRoundedInt(this double value)
        {
            // Math.Round rounds halves to even by default, so 2.5 gives 2 and 3.5 gives 4.
            return (int)Math.Round(value);
        }

        public static int ToCeiledInt(this double value)
        {
            return (int)Math.Ceiling(value);
        }

        public static double Abs(this double value)
        {
            return Math.Abs(value);
        }
    }
}
