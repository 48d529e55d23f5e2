namespace Dravarix.Core.Hierarchy
{
    /// <summary>
    ///     The element type that holds the steel shape of a support.
    /// </summary>
    public enum ShapeMode
    {
        Framework,
        Subframework,
        SingleShape
    }
}
