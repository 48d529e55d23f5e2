/*
 * A range property whose state comes either from ranked range properties or from a value function
 * over a computed context.
 */
using System;

namespace Dravarix.Base.Catalog.Configuration
{
    public interface IProxyProperty : IRangeProperty
    {
        IProxyState GetState(params IRangeProperty[] rankedRangeProperties);

        IComputedProxyState GetState(Func<IComputedProxyContext, double> valueFunc);
    }
}
