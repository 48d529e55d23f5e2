using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Aveva.Core.Utilities.CommandLine;
using Dravarix.Core.Elements.Design.Supports;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design.Cabling
{
    /// <summary>
    ///     Interface for a route attachment point element.
    /// </summary>
    /// <remarks>
    ///     Is an element that is attachable to an routing tubing.
    ///     <para>
    ///         Typical use is for cable tray, tubings or to create nozzles.
    ///     </para>
    /// </remarks>
    public interface IRouteAttachmentPoint :
        IAttaLike
    {
        /// <summary>
        ///     Gets the routing line.
        /// </summary>
        /// <returns>
        ///     Routing <see cref="IBoundedLine" />.
        /// </returns>
        IBoundedLine GetRoutingLine();
    }
}
