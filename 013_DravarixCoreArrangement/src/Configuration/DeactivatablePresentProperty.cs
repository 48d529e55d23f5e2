/*
 * Pairs each property with a partner: the public constructor builds the partner, whose Deactivator
 * points back, so A.Deactivator.Deactivator is A and no third object is made.
 */
namespace Dravarix.Core.Arrangement.Configuration
{
    public class DeactivatablePresentProperty : PresentProperty, IDeactivatablePresentProperty
    {
        public IDeactivatablePresentProperty Deactivator { get; }

        public DeactivatablePresentProperty(string caption) : base(caption, null)
        {
            Deactivator = new DeactivatablePresentProperty(this);
        }

        private DeactivatablePresentProperty(IDeactivatablePresentProperty original) : base("Deactivator of " + original.Caption, null)
        {
            Deactivator = original;
        }
    }
}
