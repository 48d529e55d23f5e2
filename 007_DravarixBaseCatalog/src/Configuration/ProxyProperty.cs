/*
 * Exposes a distance or angle range property through requirement and state factories that forward
 * to it, taking its Id, Caption and OverruleState, so the proxy and the range property share
 * identity and overrule state. GetState builds a fixed range state, a proxy state ranking other
 * range properties, or a computed state that evaluates a function over a context on each GetValue.
 */
using System;
using System.Linq;

namespace Dravarix.Base.Catalog.Configuration
{
    [Serializable]
    public class ProxyProperty : IProxyProperty
    {
        private readonly IRangeProperty _rangeProperty;

        /// <summary>
        /// Protected, so instances come from the ForDistance and ForAngle factories or from
        /// subclasses.
        /// </summary>
        protected ProxyProperty(IRangeProperty rangeProperty)
        {
            _rangeProperty = rangeProperty;
        }

        public Guid Id => _rangeProperty.Id;
        public string Caption => _rangeProperty.Caption;
        public IState OverruleState => _rangeProperty.OverruleState;

        public static ProxyProperty ForDistance(string caption)
        {
            return new ProxyProperty(new DistanceRangeProperty(caption));
        }

        public static ProxyProperty ForAngle(string caption)
        {
            return new ProxyProperty(new AngleRangeProperty(caption));
        }

        public IRangeRequirement RequireMin(double from, double tolerance = 0)
        {
            return _rangeProperty.RequireMin(from, tolerance);
        }

        public IRangeRequirement RequireMax(double to, double tolerance = 0)
        {
            return _rangeProperty.RequireMax(to, tolerance);
        }

        /// <summary>
        /// Forwards all arguments; a call with only from and to passes both bounds as included and
        /// a tolerance of 0.
        /// </summary>
        public IRangeRequirement RequireRange(double from, double to, double tolerance = 0, bool includeFrom = true, bool includeTo = true)
        {
            return _rangeProperty.RequireRange(from, to, tolerance, includeFrom, includeTo);
        }

        public IRangeRequirement RequireValue(double value, double tolerance = 0)
        {
            return _rangeProperty.RequireValue(value, tolerance);
        }

        public IRangeState GetState(double value)
        {
            return _rangeProperty.GetState(value);
        }

        /// <summary>
        /// Virtual so subclasses can change how proxy states are built; null entries are filtered
        /// out while the order of the rest is kept.
        /// </summary>
        public virtual IProxyState GetState(params IRangeProperty[] rankedRangeProperties)
        {
            var conditionProperty = _rangeProperty;
            var priorityProperties = rankedRangeProperties.Where(p => p != null).ToArray();
            return new ProxyState(conditionProperty, priorityProperties);
        }

        public IComputedProxyState GetState(Func<IComputedProxyContext, double> valueFunc)
        {
            return new ComputedProxyState(_rangeProperty, valueFunc);
        }

        public bool Equals(IProperty other)
        {
            // The Id comes from the range property, so a proxy equals the range property it wraps
            // and hashes the same.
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
            return Id.GetHashCode();
        }
    }

    [Serializable]
    internal class ComputedProxyState : State, IComputedProxyState
    {
        private readonly Func<IComputedProxyContext, double> _valueFunc;

        public ComputedProxyState(IProperty property, Func<IComputedProxyContext, double> valueFunc) : base($"Evaluation function for {property.Caption}", property)
        {
            _valueFunc = valueFunc;
        }

        /// <summary>
        /// Builds a new context per call, so the function reads the state set passed now, not one
        /// captured earlier.
        /// </summary>
        public double GetValue(StateSet stateSet)
        {
            var context = new ComputedProxyContext(stateSet);

            var output = _valueFunc(context);
            return output;
        }
    }

    [Serializable]
    internal class ComputedProxyContext : IComputedProxyContext
    {
        private readonly StateSet _stateSet;

        public ComputedProxyContext(StateSet stateSet)
        {
            _stateSet = stateSet;
        }

        /// <summary>
        /// Forwards to the state set, with def defaulting to 0.
        /// </summary>
        public double GetStateOf(IRangeProperty property, double def = 0)
        {
            return _stateSet.GetStateOf(property, def);
        }
    }
}
