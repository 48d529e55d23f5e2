/*
 * Helpers that add numeric states to state sets, copy them between sets and read the first value
 * across several sets. Missing or NaN values are logged and dropped, not stored.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Configuration
{
    public static class StateSetExtensions
    {
        public static double GetFirstValueOrZero(this IEnumerable<StateSet> allStates, IRangeProperty rangerProperty)
        {
            // The sets are checked in order. A set whose first state for the property is not a
            // range state is skipped, and 0 is returned when none match.
            return allStates.Select(hs => hs.GetStateOrNull(rangerProperty))
                            .OfType<IRangeState>()
                            .FirstOrDefault()?.Value ?? 0;
        }

        public static void Add(this StateSet set, IRangeProperty rangeProperty, double value)
        {
            // A NaN value is logged and no state is added. A valid value goes through GetState,
            // which rounds it to 8 decimals.
            if (double.IsNaN(value))
            {
                DravarixLog.Error($"Cannot add state for range property »{rangeProperty}«: value is NaN.");
                return;
            }

            set.Add(rangeProperty.GetState(value));
        }

        public static bool TryAdd(this StateSet set, IRangeProperty rangeProperty, double value)
        {
            if (double.IsNaN(value))
            {
                // Returns false for NaN without logging, so callers can test values quietly.
                return false;
            }

            set.Add(rangeProperty, value);
            return true;
        }

        public static void AddFrom(this StateSet set, IProperty property, StateSet otherSet)
        {
            // Copies the same state object into this set. Nothing is added when it is missing.
            var state = otherSet.GetStateOrNull(property);
            if (state == null)
            {
                DravarixLog.Error($"Did not find property »{property}« in other set.");
                return;
            }

            set.Add(state);
        }

        public static void AddFrom(this StateSet set, IRangeProperty property, StateSet otherSet, IRangeProperty propertyInOtherSet = null, double delta = 0.0)
        {
            // NaN as the default marks a missing value, so proxies and computed values in the
            // other set are resolved too. With 12.5 found and a delta of 2, the state 14.5 is
            // added under the target property.
            var value = otherSet.GetStateOf(propertyInOtherSet ?? property, double.NaN);
            if (double.IsNaN(value))
            {
                DravarixLog.Error($"Did not find property »{propertyInOtherSet ?? property}« in other set.");
                return;
            }

            set.Add(property.GetState(value + delta));
        }
    }
}
