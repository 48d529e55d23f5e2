/*
 * A present property that points, through Deactivator, to another deactivatable present property.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IDeactivatablePresentProperty : IPresentProperty
    {
        IDeactivatablePresentProperty Deactivator { get; }
    }
}
