using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design.Cabling
{
    /// <summary>
    ///     Internal interface for a connectivity sequence.
    /// </summary>
    internal interface IConnectivitySequence : IElement
    {
        /// <summary>
        ///     Provides a route attachment point along the connectivity sequence at a point on path.
        /// </summary>
        /// <param name="basePoint">Point on path to be used as the base to create the route attachment point.</param>
        /// <returns>
        ///     Route attachment created.
        /// </returns>
        IRouteAttachmentPoint CreateRouteAttachmentPoint(IPointOnPathElement basePoint);
    }
}
