/*
 * Context for positional value functions: the positioning in use, and state lookup per proxy
 * property provider, with def defaulting to 0.0.
 */
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Base.Catalog.Configuration
{
    public interface IComputedPositionalProxyContext : IComputedProxyContext
    {
        Positioning Positioning { get; }

        double GetStateOf(IProxyPropertyProvider<Positioning> propertyProvider, double def = 0.0);
    }
}
