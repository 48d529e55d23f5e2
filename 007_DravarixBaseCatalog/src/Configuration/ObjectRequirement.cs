/*
 * Checks the values carried by a state set's states of one object property.
 */
using System.Linq;

namespace Dravarix.Base.Catalog.Configuration
{
    internal class ObjectRequirement<T> : AbstractRequirement, IObjectRequirement<T>
    {
        public ObjectRequirement(string caption, IObjectProperty<T> property, T obj) : base(caption)
        {
            Property = property;
            Object = obj;
        }

        public T Object { get; }
        public IObjectProperty<T> Property { get; }
        IProperty IPropertyRequirement.Property => Property;

        public override bool IsFulfilledBy(StateSet states)
        {
            var objects = states.GetStatesOf(Property).Select(s => s.Object).ToArray();
            // Needs at least one state and all values equal to Object, compared with
            // object.Equals; for Object 5, values {5,5} pass, while {5,7} and no states fail.
            return objects.Any() && objects.All(o => Equals(o, Object));
        }
    }

    internal class AnyObjectRequirement<T> : ObjectRequirement<T>
    {
        public AnyObjectRequirement(string caption, IObjectProperty<T> property, T obj) : base(caption, property, obj)
        {
        }

        public override bool IsFulfilledBy(StateSet states)
        {
            // Needs only one matching value: {5,7} passes for 5, while an empty set fails.
            return states.GetStatesOf(Property).Select(s => s.Object).Contains(Object);
        }
    }
}
