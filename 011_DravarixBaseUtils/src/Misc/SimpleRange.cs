/*
 * Closed interval of doubles that clamps values into its bounds.
 */
using System;

namespace Dravarix.Base.Utils.Misc
{
    /// <summary>
    /// Represents a range of doubles
    /// </summary>
    public struct SimpleRange
    {
        public double From { get; }
        public double To { get; }

        /// <summary>
        /// The ends are ordered on construction, so (5, 1) gives From 1 and To 5.
        /// </summary>
        public SimpleRange(double from, double to)
        {
            From = Math.Min(from, to);
            To = Math.Max(from, to);
        }

        /// <summary>
        /// Clamps into the interval: for 1 to 5, an input of 7 gives 5, 0 gives 1, and 3 stays 3.
        /// </summary>
        public double GetWithin(double desired)
        {
            if (desired < From)
            {
                return From;
            }
            if (To < desired)
            {
                return To;
            }
            return desired;
        }
    }
}
