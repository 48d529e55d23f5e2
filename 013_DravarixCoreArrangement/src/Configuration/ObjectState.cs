// ReSharper disable TypeParameterCanBeVariant 
namespace Dravarix.Core.Arrangement.Configuration
{
    /// <summary>
    /// State of an object property carrying one value in Object, which AnyObjectRequirement reads
    /// when testing a set.
    /// </summary>
    internal class ObjectState<T> : State, IObjectState<T>
    {
        public T Object { get; }

        public ObjectState(string caption, IProperty property, T obj) : base(caption, property)
        {
            Object = obj;
        }
    }
}
