/*
 * Context for computed values that reads a range property's state, with def defaulting to 0.0.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IComputedProxyContext
    {
        double GetStateOf(IRangeProperty property, double def = 0.0);
    }
}
