/*
 * Range requirement storing ordered bounds, so passing from and to swapped gives the same
 * interval. Covers widens each bound by Tolerance and then applies the inclusive or exclusive
 * comparison. Example: from 10, to 20, tolerance 1, includeTo false accepts 9 and 20.9 but rejects
 * 21.
 */
using System;

namespace Dravarix.Core.Arrangement.Configuration
{
    internal abstract class AbstractRangeRequirement : AbstractRequirement, IRangeRequirement
    {
        IProperty IPropertyRequirement.Property => Property;

        public IRangeProperty Property { get; }

        private double From { get; }
        private double To { get; }
        private double Tolerance { get; }
        private bool IncludeFrom { get; }
        private bool IncludeTo { get; }

        public double[] Range { get; }

        protected AbstractRangeRequirement(string caption, IRangeProperty property, double from, double to, double tolerance = 0.0, bool includeFrom = true, bool includeTo = true) : base(caption)
        {
            Property = property;
            From = Math.Min(from, to);
            To = Math.Max(from, to);
            Tolerance = tolerance;
            IncludeFrom = includeFrom;
            IncludeTo = includeTo;
            // Exposes the ordered bounds, so Range[0] <= Range[1].
            Range = new[] { From, To };
        }

        public bool IsFulfilledBy(double value)
        {
            return Covers(value);
        }

        /// <summary>
        /// Compares only the span width and ignores Tolerance. For example, bounds 10 and 10.2 with
        /// the default 0.25 count as almost fixed.
        /// </summary>
        public bool IsAlmostFixed(double tolerance = 0.25)
        {
            return Math.Abs(To - From) < tolerance;
        }

        protected bool Covers(double value)
        {
            return (IncludeFrom ? From - Tolerance <= value : From - Tolerance < value) && (IncludeTo ? value <= To + Tolerance : value < To + Tolerance);
        }
    }
}
