/*
 * Range requirement met when the property's OverruleState is among its states in the set, or any
 * one of its RangeState values lies in the covered interval. Example: a requirement for 10 to 20
 * with states 5 and 15 is fulfilled by 15.
 */
using System.Linq;

namespace Dravarix.Core.Arrangement.Configuration
{
    internal class OneInRangeRequirement : AbstractRangeRequirement
    {
        public OneInRangeRequirement(string caption, IRangeProperty property, double from, double to, double tolerance = 0.0,
            bool includeFrom = true, bool includeTo = true)
            : base(caption, property, from, to, tolerance, includeFrom, includeTo)
        {
        }

        public override bool IsFulfilledBy(StateSet states)
        {
            var rangeStates = states.GetStatesOf(Property).ToArray();
            return rangeStates.Contains(Property.OverruleState) ||
                    rangeStates.Any(r => Covers(r.Value));
        }
    }
}
