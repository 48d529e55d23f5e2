using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Aveva.Core.Utilities.CommandLine;

using Dravarix.Core.Elements.PPoint;
using Dravarix.Core.Elements.Design.Supports;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design.Cabling
{
    /// <summary>
    ///     Interface for a cabling positioning element
    /// </summary>
    public interface ICablingPositioningElement :
        IElement
    {
        /// <summary>
        ///     Gets the vertical distance to the position line (Z coordinate).
        /// </summary>
        double ZDistance { get; }

        /// <summary>
        ///    Gets the trayWidth.
        /// </summary>
        double TrayWidth { get; }

        /// <summary>
        ///    Gets the arrive point.
        /// </summary>
        IPPoint ArrivePoint { get; }
        
        /// <summary>
        ///    Gets the leave point.
        /// </summary>
        IPPoint LeavePoint { get; }

        /// <summary>
        ///     Creates a route attachment at the position.
        /// </summary>
        /// <param name="position">Position to create the route attachment at.</param>
        /// <returns>
        ///     Route attachment created.
        /// </returns>
        IRouteAttachmentPoint CreateAttachmentAt(IPosition position);

    }
}
