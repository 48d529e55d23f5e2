/*
 * Property over arbitrary objects that creates states carrying an object and two kinds of
 * requirement. GetAnyRequirement yields one met when any state of the property carries the object.
 * The captions embed the object through string interpolation.
 */
namespace Dravarix.Core.Arrangement.Configuration
{
    public class ObjectProperty<T> : Property, IObjectProperty<T>
    {
        public ObjectProperty(string caption) : base(caption)
        {
        }

        public IObjectRequirement<T> GetRequirement(T obj)
        {
            return new ObjectRequirement<T>($"Require `{obj}` for {Caption}", this, obj);
        }

        public IObjectRequirement<T> GetAnyRequirement(T obj)
        {
            return new AnyObjectRequirement<T>($"Require `{obj}` for {Caption} in at least one state", this, obj);
        }

        public IObjectState<T> GetState(T obj)
        {
            return new ObjectState<T>($"State `{obj}` for {Caption}", this, obj);
        }
    }
}
