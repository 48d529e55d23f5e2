/*
 * Exposes an element's identifier; the OrNull name marks that the value may be absent.
 */
namespace Dravarix.Base.Catalog.Identification
{
    public interface IIdentifiable
    {
        IIdentifier IdentifierOrNull { get; }
    }
}
