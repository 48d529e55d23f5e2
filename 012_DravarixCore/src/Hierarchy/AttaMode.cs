namespace Dravarix.Core.Hierarchy
{
    /// <summary>
    ///     The element type that attaches a support to a pipe (see <see cref="HierarchyModeExtensions"/>).
    /// </summary>
    public enum AttaMode
    {
        None,
        Atta,
        Anci
    }
}
