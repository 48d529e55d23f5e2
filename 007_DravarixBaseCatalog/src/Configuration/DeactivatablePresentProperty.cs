/*
 * Pairs each public instance with a private partner whose Deactivator points back, so the two
 * reference each other; the private constructor creates no further partner, which ends the
 * recursion.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public class DeactivatablePresentProperty : PresentProperty, IDeactivatablePresentProperty
    {
        public DeactivatablePresentProperty(string caption) : base(caption)
        {
            Deactivator = new DeactivatablePresentProperty(this);
        }

        private DeactivatablePresentProperty(IDeactivatablePresentProperty original) : base($"Deactivator of {original.Caption}")
        {
            Deactivator = original;
        }

        public IDeactivatablePresentProperty Deactivator { get; }
    }
}
