namespace Dravarix.Core.Hierarchy
{
    /// <summary>
    ///     The element type that holds a support (see <see cref="HierarchyModeExtensions"/>).
    /// </summary>
    public enum SupportMode
    {
        Framework,
        Structure,
        Suppo,
        RodList
    }
}
