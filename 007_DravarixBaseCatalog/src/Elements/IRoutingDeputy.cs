using Dravarix.Base.Addin.Elements;

namespace Dravarix.Base.Catalog.Elements
{
    /// <summary>
    /// The part of a routing that stands in for its master (a branch), whose name the parts lists show.
    /// </summary>
    public interface IRoutingDeputy : IAddinElement
    {
    }
}
