/*
 * State marking that something is present. Its group comes from the property, or is given directly
 * when no property exists.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public class PresentState : State, IPresentState
    {
        public PresentState(string caption, IPresentProperty property) : base(caption, property)
        {
            Group = property.Group;
        }

        public PresentState(string caption, IPropertyGroup group) : base(caption, null)
        {
            Group = group;
        }

        public IPropertyGroup Group { get; }
    }
}
