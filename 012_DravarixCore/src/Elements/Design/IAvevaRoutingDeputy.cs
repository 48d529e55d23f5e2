namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Role of the elements that implement it, as its callers use it.
    /// </summary>
    public interface IAvevaRoutingDeputy : IElement, Dravarix.Base.Catalog.Elements.IRoutingDeputy
    {
    }
}
