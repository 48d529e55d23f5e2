using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Hierarchy
{
    /// <summary>
    ///     Role of the elements that implement it, as its callers use it.
    /// </summary>
    public interface ISupportOwner : IElement
    {
        IAddinSupportElement CreateSupport();
    }
}
