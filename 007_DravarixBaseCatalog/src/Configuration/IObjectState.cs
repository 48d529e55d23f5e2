/*
 * An untyped state marker, plus a covariant generic form that exposes the state's object of type
 * T.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IObjectState : IState
    {
    }

    public interface IObjectState<out T> : IObjectState
    {
        T Object { get; }
    }
}
