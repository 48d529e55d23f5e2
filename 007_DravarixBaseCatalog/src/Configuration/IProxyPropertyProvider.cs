/*
 * Yields a positional proxy property for the given criteria. It is contravariant in T.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IProxyPropertyProvider<in T>
    {
        IPositionalProxyProperty For(T criteria);
    }
}
