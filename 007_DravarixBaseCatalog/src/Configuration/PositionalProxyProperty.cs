/*
 * Wraps a distance or angle range property, takes its Id and Caption, and adds states whose value
 * can depend on a Positioning. Each instance makes its own OverruleState, unlike ProxyProperty,
 * which forwards the range property's. The computed state stores a function and, at every GetValue
 * call, builds a fresh context holding the positioning and the state set.
 */
using System;
using System.Linq;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Base.Catalog.Configuration
{
    [Serializable]
    public class PositionalProxyProperty : IPositionalProxyProperty
    {
        private readonly IRangeProperty _rangeProperty;

        private PositionalProxyProperty(IRangeProperty rangeProperty)
        {
            _rangeProperty = rangeProperty;
            // Caption reads _rangeProperty, so that field must be assigned first or the caption
            // lookup fails.
            OverruleState = new State($"Overrule State for `{Caption}`", this);
        }

        public IState OverruleState { get; }

        public Guid Id => _rangeProperty.Id;
        public string Caption => _rangeProperty.Caption;

        internal static IPositionalProxyProperty ForDistance(string caption)
        {
            return new PositionalProxyProperty(new DistanceRangeProperty(caption));
        }

        internal static IPositionalProxyProperty ForAngle(string caption)
        {
            return new PositionalProxyProperty(new AngleRangeProperty(caption));
        }

        public IRangeState GetState(double value)
        {
            return _rangeProperty.GetState(value);
        }

        public IProxyState GetState(params IRangeValueProperty[] rankedRangeProperties)
        {
            var conditionProperty = _rangeProperty;
            // Null entries are dropped while the order of the rest is kept, so GetState(a, null,
            // b) ranks a before b.
            var priorityProperties = rankedRangeProperties.Where(p => p != null).ToArray();
            return new ProxyState(conditionProperty, priorityProperties);
        }

        public IComputedPositionalProxyState GetState(Func<IComputedPositionalProxyContext, double> valueFunc)
        {
            return new ComputedPositionalProxyState(_rangeProperty, valueFunc);
        }

        public bool Equals(IProperty other)
        {
            // Because Id is the wrapped property's Id, this proxy also equals that range property,
            // and the hash code below uses the same Id.
            return Id.Equals(other?.Id);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (!(obj is IProperty property))
            {
                return false;
            }

            return Equals(property);
        }

        public override int GetHashCode()
        {
            return _rangeProperty.Id.GetHashCode();
        }
    }

    [Serializable]
    internal class ComputedPositionalProxyState : State, IComputedPositionalProxyState
    {
        private readonly Func<IComputedPositionalProxyContext, double> _valueFunc;

        public ComputedPositionalProxyState(IProperty property, Func<IComputedPositionalProxyContext, double> valueFunc) :
            base($"Evaluation function for {property.Caption}", property)
        {
            _valueFunc = valueFunc;
        }

        /// <summary>
        /// Evaluates the stored function on each call, so the result follows the positioning and
        /// states passed now rather than a cached value.
        /// </summary>
        public double GetValue(Positioning positioning, StateSet stateSet)
        {
            var context = new ComputedPositionalProxyContext(positioning, stateSet);

            var output = _valueFunc(context);
            return output;
        }
    }

    internal class ComputedPositionalProxyContext : ComputedProxyContext, IComputedPositionalProxyContext
    {
        private readonly StateSet _stateSet;

        /// <summary>
        /// Hands the state set to the base context as well, so range lookups inherited from
        /// ComputedProxyContext and positional lookups here read the same set.
        /// </summary>
        public ComputedPositionalProxyContext(Positioning positioning, StateSet stateSet) : base(stateSet)
        {
            Positioning = positioning;
            _stateSet = stateSet;
        }

        public Positioning Positioning { get; }

        public double GetStateOf(IProxyPropertyProvider<Positioning> propertyProvider, double def = 0)
        {
            // Looks the value up for this context's Positioning; def defaults to 0.
            return _stateSet.GetStateOf(propertyProvider, Positioning, def);
        }
    }
}
