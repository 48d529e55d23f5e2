/*
 * Base for numeric properties whose states are plain double values. It builds range requirements
 * with readable captions, and it creates rounded value states. Each subclass supplies only
 * FormatValue, which all captions use for values and tolerances. Each instance also owns one
 * overrule state, which is captioned after the property and created in the constructor.
 */
using System;

namespace Dravarix.Base.Catalog.Configuration
{
    public abstract class AbstractRangeProperty : Property, IRangeProperty
    {
        public IState OverruleState { get; }

        protected AbstractRangeProperty(string caption) : base(caption)
        {
            // The overrule state is created once per property and keeps its identity, so other
            // code can compare it directly.
            OverruleState = new State("Overrule State for `" + Caption + "`", this);
        }

        public IRangeRequirement RequireMin(double from, double tolerance = 0.0)
        {
            // An upper bound of positive infinity leaves the maximum open.
            return new OneInRangeRequirement(
                "Requires " + Caption + " to be at least " + FormatValue(from) + GetToleranceTextOrEmpty(tolerance), this, from, double.PositiveInfinity, tolerance);
        }

        public IRangeRequirement RequireMax(double to, double tolerance = 0.0)
        {
            return new OneInRangeRequirement(
                "Requires " + Caption + " to be at most " + FormatValue(to) + GetToleranceTextOrEmpty(tolerance), this, double.NegativeInfinity, to, tolerance);
        }

        public IRangeRequirement RequireRange(double from, double to, double tolerance = 0.0, bool includeFrom = true,
                                              bool includeTo = true)
        {
            // The captions differ only for includeTo. When includeFrom is false, the bound is
            // still exclusive, but the caption still reads "at least".
            return new OneInRangeRequirement(
                "Requires " + Caption + " to be at least " + FormatValue(from) + " and " + (includeTo ? "up to" : "until below") + " " + FormatValue(to) +
                GetToleranceTextOrEmpty(tolerance), this, from, to, tolerance, includeFrom, includeTo);
        }

        public IRangeRequirement RequireValue(double value, double tolerance = 0.0)
        {
            // From and To are the same value, so with tolerance t any value within value ± t
            // fulfils it.
            return new OneInRangeRequirement(
                "Requires " + Caption + " to be " + FormatValue(value) + GetToleranceTextOrEmpty(tolerance), this, value, value, tolerance);
        }

        public IRangeState GetState(double value)
        {
            // Rounding to 8 decimals keeps floating-point noise such as 2.0000000001 from
            // producing a distinct value.
            return new RangeState("Value `" + FormatValue(value) + "` for " + Caption, this, Math.Round(value, 8));
        }

        protected abstract string FormatValue(double value);

        protected virtual string GetToleranceTextOrEmpty(double tolerance)
        {
            // The negated comparison also treats NaN as no tolerance, not only zero and negative
            // values.
            if (!(tolerance > 0.0))
            {
                return "";
            }

            return " (+/- " + FormatValue(tolerance) + ")";
        }
    }
}
