/*
 * A state that carries an array of properties.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IProxyState : IState
    {
        IProperty[] Properties { get; }
    }
}
