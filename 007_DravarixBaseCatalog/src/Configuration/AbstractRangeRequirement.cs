/*
 * Checks double values against a closed or half-open interval widened by a tolerance. The bounds
 * are put in order at construction, and Covers does the test that subclasses and GetDifference
 * rely on. GetDifference measures how far the property's values in a state set lie outside the
 * interval.
 */
using System;

namespace Dravarix.Base.Catalog.Configuration
{
    internal abstract class AbstractRangeRequirement : AbstractRequirement, IRangeRequirement
    {
        protected AbstractRangeRequirement(string caption, IRangeValueProperty property, double from, double to,
                                           double tolerance = 0.0,
                                           bool includeFrom = true, bool includeTo = true) : base(caption)
        {
            Property = property;
            // Min and Max swap reversed bounds, so a range of 20 to 10 is treated as 10 to 20.
            From = Math.Min(from, to);
            To = Math.Max(from, to);
            Tolerance = tolerance;
            IncludeFrom = includeFrom;
            IncludeTo = includeTo;
            Range = new[] { From, To };
        }

        public IRangeValueProperty Property { get; }
        IProperty IPropertyRequirement.Property => Property;
        private double From { get; }
        private double To { get; }
        private bool IncludeFrom { get; }
        private bool IncludeTo { get; }

        public double[] Range { get; }
        public double Tolerance { get; }

        public bool IsFulfilledBy(double value)
        {
            return Covers(value);
        }

        /// <summary>
        /// This compares the raw width without tolerance. A range of 3.0 to 3.2 has width 0.2,
        /// which is below the default 0.25.
        /// </summary>
        public bool IsAlmostFixed(double tolerance = 0.25)
        {
            return Math.Abs(To - From) < tolerance;
        }

        /// <summary>
        /// Uncovered values add their distance to the nearest unwidened bound. With a range of 10
        /// to 20, tolerance 0 and values 5 and 23, the sum is 5 + 3 = 8, and covered values add
        /// nothing.
        /// </summary>
        public double GetDifference(StateSet states)
        {
            double difference = 0;
            foreach (var state in states.GetRangeStatesOf(Property))
            {
                if (!Covers(state.Value))
                {
                    difference += state.Value < Range[0]
                        ? Range[0] - state.Value
                        : state.Value - Range[1];
                }
            }

            return difference;
        }

        protected bool Covers(double value)
        {
            // The tolerance widens both ends. An exclusive bound only removes values that fall
            // exactly on the widened edge.
            bool lowerBound = IncludeFrom ? From - Tolerance <= value : From - Tolerance < value;
            bool upperBound = IncludeTo ? value <= To + Tolerance : value < To + Tolerance;
            return lowerBound && upperBound;
        }
    }
}
