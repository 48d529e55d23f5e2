/*
 * Keeps a set of states, each tied to a property, and offers lookups by property, such as reading
 * a range value or the object an object state holds. A HashSet drops duplicate states, and present
 * properties are added and removed through their Present state. Extension methods copy states
 * between sets and add range states, refusing NaN values either with a logged error or by
 * returning false.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Arrangement.Configuration
{
    public class StateSet
    {
        private HashSet<IState> States { get; }

        public StateSet(IEnumerable<IState> states = null)
        {
            // Duplicates in the input collapse under HashSet equality; null gives an empty set.
            States = states == null ? new HashSet<IState>() : new HashSet<IState>(states);
        }

        public StateSet(IEnumerable<StateSet> stateSets)
        {
            States = new HashSet<IState>(stateSets.SelectMany(s => s.States));
        }

        public IEnumerable<string> AsLines() => States.Select(s => s.Caption);

        public void Add(IEnumerable<IState> states)
        {
            States.UnionWith(states);
        }

        public void Remove(IEnumerable<IPresentState> states)
        {
            // The cast is needed because ExceptWith takes IEnumerable<IState>; states not in the
            // set are ignored.
            States.ExceptWith(states.Cast<IState>());
        }

        public void Clear() => States.Clear();

        public void Add(params IState[] states)
        {
            Add(states.AsEnumerable());
        }

        public void Add(StateSet stateSet)
        {
            if (stateSet != null) Add(stateSet.States);
        }

        public void Add(params IPresentProperty[] presentProperties)
        {
            Add(presentProperties.Select(p => p.Present));
        }

        public void Add(IEnumerable<IPresentProperty> presentProperties)
        {
            Add(presentProperties.Select(p => p.Present));
        }

        public void Remove(params IPresentProperty[] presentProperties)
        {
            Remove(presentProperties.Select(p => p.Present));
        }

        /// <summary>
        /// A null property passes null to Contains, which returns true only if a null state was
        /// added.
        /// </summary>
        public bool Contains(IPresentProperty property) => States.Contains(property?.Present);

        public bool Contains(IState state) => States.Contains(state);

        /// <summary>
        /// An empty argument list counts as a match, so calling with no properties returns true.
        /// </summary>
        public bool ContainsOneOf(params IPresentProperty[] properties) => properties.Length == 0 || properties.Any(Contains);

        public bool ContainsOneOf(params IState[] states) => states.Length == 0 || states.Any(Contains);

        /// <summary>
        /// Returns the first state whose property equals the argument; if several states share a
        /// property, which one is returned depends on HashSet enumeration order.
        /// </summary>
        public IState GetStateOrNull(IProperty property) => States.FirstOrDefault(s => s.Property.Equals(property));

        /// <summary>
        /// If no state is found, or it is not an IObjectState&lt;T&gt;, def is returned.
        /// </summary>
        public T GetStateOf<T>(IObjectProperty<T> property, T def = default) => GetStateOrNull(property) is IObjectState<T> state ? state.Object : def;

        public double GetStateOf(IRangeProperty property, double def = 0) => (GetStateOrNull(property) as IRangeState)?.Value ?? def;

        /// <summary>
        /// Two-step lookup: the object state holds a range property, whose value is then read; a
        /// missing first state passes null on, which falls back to def unless some state's property
        /// equals null.
        /// </summary>
        public double GetStateOf(IObjectProperty<IRangeProperty> property, double def = 0) => GetStateOf((GetStateOrNull(property) as IObjectState<IRangeProperty>)?.Object, def);

        public IEnumerable<IObjectState<T>> GetStatesOf<T>(IObjectProperty<T> property) => States.OfType<IObjectState<T>>().Where(s => s.Property.Equals(property));

        public IEnumerable<IRangeState> GetStatesOf(IRangeProperty property) => States.OfType<IRangeState>().Where(s => s.Property.Equals(property));

        public bool TryGetStateOf(IRangeProperty property, out double ret)
        {
            if (GetStateOrNull(property) is IRangeState foundProperty)
            {
                ret = foundProperty.Value;
                return true;
            }

            ret = 0;
            return false;
        }
    }

    public static class StateSetExtensions
    {
        /// <summary>
        /// Walks the sets in order and returns the value of the first one holding a range state for
        /// the property, or 0 if none does.
        /// </summary>
        public static double GetFirstValueOrZero(this IEnumerable<StateSet> allStates, IRangeProperty rangerProperty)
            => allStates.Select(hs => hs.GetStateOrNull(rangerProperty))
                .OfType<IRangeState>().FirstOrDefault()?.Value ?? 0;

        public static void Add(this StateSet set, IRangeProperty rangeProperty, double value)
        {
            // NaN is rejected with a logged error instead of being stored as a state.
            if (double.IsNaN(value))
            {
                Dravarix.Core.PmlNet.PmlLog.Error($"Cannot add state for range property »{rangeProperty}«: value is NaN.");
                return;
            }
            set.Add(rangeProperty.GetState(value));
        }

        public static bool TryAdd(this StateSet set, IRangeProperty rangeProperty, double value)
        {
            // Checking NaN here first keeps the Add overload from logging an error for a rejection
            // the caller expects.
            if (double.IsNaN(value)) return false;
            set.Add(rangeProperty, value);
            return true;
        }

        public static void AddFrom(this StateSet set, IProperty property, StateSet otherSet)
        {
            // When otherSet has no state for the property, an error is logged and this set is left
            // unchanged.
            var stateInOtherSet = otherSet.GetStateOrNull(property);
            if (stateInOtherSet == null)
            {
                Dravarix.Core.PmlNet.PmlLog.Error($"Did not find property »{property}« in other set.");
                return;
            }
            set.Add(stateInOtherSet);
        }

        public static void AddFrom(this StateSet set, IRangeProperty property, StateSet otherSet, IRangeProperty propertyInOtherSet = null, double delta = 0)
        {
            // NaN is the not-found marker, so a stored NaN also counts as missing; e.g. a value of
            // 10 with delta 2 adds a state of 12 for property.
            var valueInOtherSet = otherSet.GetStateOf(propertyInOtherSet ?? property, double.NaN);
            if (double.IsNaN(valueInOtherSet))
            {
                Dravarix.Core.PmlNet.PmlLog.Error($"Did not find property »{propertyInOtherSet ?? property}« in other set.");
                return;
            }
            set.Add(property.GetState(valueInOtherSet + delta));
        }
    }
}
