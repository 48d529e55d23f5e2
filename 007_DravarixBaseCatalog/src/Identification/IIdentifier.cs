/*
 * Identifies one catalog item by id and caption, links it to its family, and carries a description
 * with an optional piece count, text and positioning.
 */
namespace Dravarix.Base.Catalog.Identification
{
    public interface IIdentifier
    {
        string DravarixId { get; }

        string Caption { get; }

        IIdentifierDescription Description { get; }

        IFamily Family { get; }
    }

    public interface IIdentifierDescription
    {
        int? Pieces { get; }

        string Description { get; }

        string Positioning { get; }
    }
}
