/*
 * State of an object property carrying a fixed value, which object requirements compare against.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    internal class ObjectState<T> : State, IObjectState<T>
    {
        public ObjectState(string caption, IProperty property, T obj) : base(caption, property)
        {
            Object = obj;
        }

        public T Object { get; }
    }
}
