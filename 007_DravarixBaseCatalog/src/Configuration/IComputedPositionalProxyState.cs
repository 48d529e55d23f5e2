/*
 * A state whose value is computed from a positioning and a state set.
 */
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Base.Catalog.Configuration
{
    public interface IComputedPositionalProxyState : IState
    {
        double GetValue(Positioning positioning,StateSet stateSet);
    }
}
