namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Role of the elements that implement it, as its callers use it.
    /// </summary>
    public interface IAvevaRoutingMaster : IElement, Dravarix.Base.Catalog.Elements.IRoutingMaster
    {
    }
}
