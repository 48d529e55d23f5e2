/*
 * Base for requirements about a present property, holding that property and the state meaning it
 * is present, while subclasses decide fulfillment. The explicit member exposes the same typed
 * property through IPropertyRequirement.
 */
namespace Dravarix.Core.Arrangement.Configuration
{
    public abstract class AbstractPresentRequirement : AbstractRequirement, IPresentRequirement
    {
        protected IState PresentState { get; }

        IProperty IPropertyRequirement.Property => Property;
        public IPresentProperty Property { get; }

        protected AbstractPresentRequirement(string caption, IPresentProperty property, IState presentState) : base(caption)
        {
            Property = property;
            PresentState = presentState;
        }
    }
}
