/*
 * Holds configuration states in a hash set, so equal states are stored once. Callers add states,
 * remove them and query by property, group or type. Numeric lookups resolve in order: a direct
 * range state, then a proxy state that tries its ranked properties in turn, then computed proxies
 * that read back from this same set. The positional variant also passes a positioning value on to
 * positional computed proxies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Base.Catalog.Configuration
{
    public class StateSet
    {
        public StateSet(IEnumerable<IState> states = null)
        {
            // A null argument gives an empty set, and duplicates in the input collapse into one.
            States = states == null
                ? new HashSet<IState>()
                : new HashSet<IState>(states);
        }

        public StateSet(StateSet source)
        {
            // The hash set is copied, so later adds and removes do not affect the source. The
            // state objects themselves are shared.
            States = new HashSet<IState>(source.States);
        }

        public StateSet(IEnumerable<StateSet> stateSets)
        {
            States = new HashSet<IState>(stateSets.SelectMany(s => s.States));
        }

        /// <summary>
        /// Kept private, so every change goes through the methods below.
        /// </summary>
        private HashSet<IState> States { get; }

        public IEnumerable<string> AsLines()
        {
            return States.Select(s => s.Caption);
        }

        public void Add(IEnumerable<IState> states)
        {
            // Null entries are dropped here, so null states from properties or callers never enter
            // the set through Add.
            States.UnionWith(states.Where(s => s != null));
        }

        public void Remove(IEnumerable<IPresentState> states)
        {
            States.ExceptWith(states);
        }

        public void Clear()
        {
            States.Clear();
        }

        public void Add(params IState[] states)
        {
            Add(states.AsEnumerable());
        }

        public void Add(params StateSet[] stateSets)
        {
            foreach (var set in stateSets)
            {
                // Null sets in the argument list are skipped.
                if (set != null)
                {
                    Add(set.States);
                }
            }
        }

        public void Add(params IPresentProperty[] presentProperties)
        {
            Add(presentProperties.Select(p => p.Present));
        }

        public void Add(IEnumerable<IPresentProperty> presentProperties)
        {
            Add(presentProperties.Select(p => p.Present));
        }

        public void Remove(params IPresentState[] presentStates)
        {
            Remove(presentStates.AsEnumerable());
        }

        public void Remove(params IPresentProperty[] presentProperties)
        {
            Remove(presentProperties.Select(p => p.Present));
        }

        public void RemoveOf(IPropertyGroup group)
        {
            // Removes only present states whose group equals the given one. Other states of the
            // same properties stay.
            States.RemoveWhere(s => s is IPresentState ps && group.Equals(ps.Group));
        }

        public void RemoveOf(IRangeProperty rangeProperty)
        {
            // Removes every state whose property equals the range property, whatever kind of state
            // it is.
            States.RemoveWhere(s => rangeProperty.Equals(s.Property));
        }

        public bool Contains(IPropertyGroup group)
        {
            // Checks for the group's all-present state. A null group looks up null.
            return States.Contains(group?.AllPresentIfRequired);
        }

        public bool Contains(IPresentProperty property)
        {
            // A property counts as contained when its own present state is in the set, or when its
            // group's all-present state is.
            return Contains(property?.Present) || Contains(property?.Group);
        }

        public bool Contains(IState state)
        {
            return States.Contains(state);
        }

        public bool ContainsStateOf(IProperty property)
        {
            return States.Any(s => property.Equals(s.Property));
        }

        public bool ContainsOneOf(params IPresentProperty[] properties)
        {
            // An empty argument list returns true, so no alternatives means no constraint.
            return properties.Length == 0 || properties.Any(p => Contains(p));
        }

        public bool ContainsOneOf(params IState[] states)
        {
            return states.Length == 0 || states.Any(p => Contains(p));
        }

        public IEnumerable<IPresentState> GetStatesOrNull(IPropertyGroup group)
        {
            // The result is never null, only possibly empty. Cast throws if a matching state is
            // not an IPresentState.
            return States.Where(s => group.Equals((s.Property as IPresentProperty)?.Group)).Cast<IPresentState>();
        }

        public IState GetStateOrNull(IProperty property)
        {
            // If several states share the property, which one comes first depends on hash set
            // order.
            return States.FirstOrDefault(s => property.Equals(s.Property));
        }

        public IRangeState GetRangeStateOrNull(IProperty rangeProperty)
        {
            return GetStateOrNull(rangeProperty) as IRangeState;
        }

        public T GetStateOf<T>(IObjectProperty<T> property, T def = default(T))
        {
            // The default is returned both when no state exists and when the state is not an
            // object state of T.
            return GetStateOrNull(property) is IObjectState<T> objectState ? objectState.Object : def;
        }

        private bool TryGetValue(IProperty stateProperty, out double rangeStateValue)
        {
            // With a proxy ranked [A, B] where only B has a range state of 4.0, A fails and 4.0 is
            // returned. Proxies are searched before computed proxies.
            var state = GetStateOrNull(stateProperty);
            if (state is IRangeState rangeState)
            {
                rangeStateValue = rangeState.Value;
                return true;
            }

            if (state is IProxyState proxyState)
            {
                foreach (var p in proxyState.Properties)
                {
                    if (TryGetValue(p, out rangeStateValue))
                    {
                        return true;
                    }
                }
            }

            if (state is IComputedProxyState computedProperty)
            {
                rangeStateValue = computedProperty.GetValue(this);
                return true;
            }

            // On failure the out value is 0, but callers use the return flag.
            rangeStateValue = 0;
            return false;
        }

        public double GetStateOf(IRangeProperty property, double def = 0)
        {
            if (TryGetValue(property, out var value))
            {
                return value;
            }

            return def;
        }

        /// <summary>
        /// Passing null as the default lets callers tell a missing value apart from a real 0.
        /// </summary>
        public double? GetStateOf(IRangeProperty property, double? def)
        {
            if (TryGetValue(property, out var value))
            {
                return value;
            }

            return def;
        }

        public bool TryGetStateOf(IRangeProperty property, out double value)
        {
            return TryGetValue(property, out value);
        }

        /// <summary>
        /// Same resolution order as the plain lookup, but positioning is passed on through proxies.
        /// Positional computed proxies are only handled here.
        /// </summary>
        private bool TryGetValue(IProperty stateProperty, Positioning positioning, out double rangeStateValue)
        {
            var state = GetStateOrNull(stateProperty);
            if (state is IRangeState rangeState)
            {
                rangeStateValue = rangeState.Value;
                return true;
            }

            if (state is IProxyState proxyState)
            {
                foreach (var p in proxyState.Properties)
                {
                    if (TryGetValue(p, positioning, out rangeStateValue))
                    {
                        return true;
                    }
                }
            }

            if (state is IComputedProxyState computedProperty)
            {
                rangeStateValue = computedProperty.GetValue(this);
                return true;
            }

            if (state is IComputedPositionalProxyState positionalProxyProperty)
            {
                rangeStateValue = positionalProxyProperty.GetValue(positioning, this);
                return true;
            }

            rangeStateValue = 0;
            return false;
        }

        /// <summary>
        /// Matches by the runtime type of each state's property. States without a property never
        /// match.
        /// </summary>
        public IEnumerable<IState> GetStatesOfClass<T>()
            where T : class, IProperty
        {
            return States.Where(s => s.Property is T);
        }

        public double GetStateOf(IProxyPropertyProvider<Positioning> propertyProvider, Positioning positioning, double def = 0)
        {
            // The provider returns the same cached property for equal positionings, so states
            // stored under it are found.
            var property = propertyProvider.For(positioning);
            if (TryGetValue(property, positioning, out var value))
            {
                return value;
            }

            return def;
        }

        public IEnumerable<IObjectState<T>> GetStatesOf<T>(IObjectProperty<T> property)
        {
            return States.OfType<IObjectState<T>>().Where(s => property.Equals(s.Property));
        }

        public IEnumerable<IRangeState> GetRangeStatesOf(IProperty property)
        {
            // The comparison calls the state's own property Equals.
            return States.OfType<IRangeState>().Where(s => s.Property.Equals(property));
        }
    }
}
