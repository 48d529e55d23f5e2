using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Aveva.Core.Utilities.CommandLine;
using Dravarix.Core.Elements.Design.Supports;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design.Cabling
{
    /// <summary>
    ///     Interface for a cable way.
    ///     <para>Corresponds to the tray element specialized for cabling applications</para>
    /// </summary>
    public interface ICableWayBranch :
        IAvevaRoutingDeputy
    {
        /// <summary>
        ///     Gets volume's (box of the tray) height.
        /// </summary>
        double VolumeHeight { get; }
        /// <summary>
        ///      Gets volume's width.
        /// </summary>
        double VolumeWidth { get; }

        
    }
}
