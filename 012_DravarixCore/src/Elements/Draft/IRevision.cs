/*
 * Revision entry owned by a sheet; its date, number and author are all kept as plain strings.
 */
namespace Dravarix.Core.Elements.Draft
{
    public interface IRevision : IElement
    {
        ISheet Owner { get; }

        string RevisionDate { get; set; }

        string RevisionNumber { get; set; }

        string RevisionAuthor { get; set; }

        string SText { get; set; }
    }
}
