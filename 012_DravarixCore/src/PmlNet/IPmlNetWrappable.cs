namespace Dravarix.Core.PmlNet
{
    /// <summary>
    ///     Marks a class for which <see cref="RuntimeWrapper"/> generates a PML-callable wrapper: it needs a
    ///     PML-callable default constructor and Assign method.
    /// </summary>
    public interface IPmlNetWrappable
    {
    }
}
