namespace Dravarix.Core.Setup
{
    /// <summary>
    ///     Role of the elements that implement it, as its callers use it.
    /// </summary>
    public interface IAvevaDatabase
    {
    }
}
