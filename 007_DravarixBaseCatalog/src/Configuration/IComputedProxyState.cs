/*
 * A state whose numeric value is computed from a given state set.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IComputedProxyState : IState
    {
        double GetValue(StateSet stateSet);
    }
}
