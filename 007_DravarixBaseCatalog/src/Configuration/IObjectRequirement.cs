/*
 * A requirement on an object of type T. Its Property hides the untyped base member with a typed
 * one.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IObjectRequirement<T> : IPropertyRequirement
    {
        IObjectProperty<T> Property { get; }

        T Object { get; }
    }
}
