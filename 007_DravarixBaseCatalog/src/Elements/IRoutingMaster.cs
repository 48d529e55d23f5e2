using Dravarix.Base.Addin.Elements;

namespace Dravarix.Base.Catalog.Elements
{
    /// <summary>
    /// The element a routing belongs to (a pipe, a cable way), whose name the parts lists show.
    /// </summary>
    public interface IRoutingMaster : IAddinElement
    {
    }
}
