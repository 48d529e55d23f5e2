/*
 * Object requirement fulfilled when at least one state of its property in the set carries an
 * object equal to the required one, compared by default equality. Other states of that property
 * don't matter.
 */
using System.Linq;

namespace Dravarix.Core.Arrangement.Configuration
{
    // ReSharper disable once TypeParameterCanBeVariant
    internal class AnyObjectRequirement<T> : ObjectRequirement<T>
    {
        public AnyObjectRequirement(string caption, IObjectProperty<T> property, T obj) : base(caption, property, obj)
        {
        }

        public override bool IsFulfilledBy(StateSet states)
        {
            return states.GetStatesOf(Property).Select(s => s.Object).Contains(Object);
        }
    }
}
