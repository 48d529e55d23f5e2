/*
 * A range value property whose state either comes from ranked range value properties or is
 * computed by a positional value function.
 */
using System;

namespace Dravarix.Base.Catalog.Configuration
{
    public interface IPositionalProxyProperty : IRangeValueProperty
    {
        IProxyState GetState(params IRangeValueProperty[] rankedRangeProperties);

        IComputedPositionalProxyState GetState(Func<IComputedPositionalProxyContext, double> valueFunc);
    }
}
