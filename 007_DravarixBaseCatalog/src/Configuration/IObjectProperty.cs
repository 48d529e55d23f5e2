/*
 * An untyped marker, plus a generic form that gives requirements, any-requirements and states for
 * one object of type T.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IObjectProperty : IProperty
    {
    }

    public interface IObjectProperty<T> : IObjectProperty
    {
        IObjectRequirement<T> GetRequirement(T obj);

        IObjectRequirement<T> GetAnyRequirement(T obj);

        IObjectState<T> GetState(T obj);
    }
}
