// ReSharper disable TypeParameterCanBeVariant 
namespace Dravarix.Core.Arrangement.Configuration
{
    internal partial class ObjectRequirement<T> : AbstractRequirement, IObjectRequirement<T>
    {
        /// <summary>
        /// Satisfies IPropertyRequirement with the typed property, so both views return the same
        /// object.
        /// </summary>
        IProperty IPropertyRequirement.Property => Property;

        /// <summary>
        /// The object a matching state must carry, which AnyObjectRequirement compares with the
        /// objects of the states.
        /// </summary>
        public T Object { get; }

        public IObjectProperty<T> Property { get; }

        public ObjectRequirement(string caption, IObjectProperty<T> property, T obj) : base(caption)
        {
            Property = property;
            Object = obj;
        }
    }
}
