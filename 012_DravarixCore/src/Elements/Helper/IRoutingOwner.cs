namespace Dravarix.Core.Elements.Helper
{
    /// <summary>
    ///     Role of the elements that implement it, as its callers use it.
    /// </summary>
    public interface IRoutingOwner : IElement
    {
        IEndPoint Head { get; }

        IEndPoint Tail { get; }
    }
}
