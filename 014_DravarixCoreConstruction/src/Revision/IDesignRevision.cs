namespace Dravarix.Core.Construction.Revision
{
    /// <summary>
    /// A revision of a support, kept in a text element of its revisions.
    /// </summary>
    public interface IDesignRevision
    {
        int Number { get; }
        string Shortcut { get; }
        string Date { get; }
        string Planner { get; }
        string Description { get; }
    }
}
