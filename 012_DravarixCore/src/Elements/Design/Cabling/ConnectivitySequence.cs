/*
 * Wraps a CONSEQ element and creates route attachment points inside it, binding each new point to
 * a path point before returning it.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design.Cabling
{
    internal class ConnectivitySequence : Element, IConnectivitySequence
    {
        internal ConnectivitySequence(DbElement element) : base(element, DbElementTypeInstance.CONSEQ)
        {
        }

        public IRouteAttachmentPoint CreateRouteAttachmentPoint(IPointOnPathElement basePoint)
        {
            // BasePoint is written straight after creation because the attachment point's Position
            // setter reads it. A caller that set Position first would find no base point.
            RouteAttachmentPoint attachmentPoint = CreateAsLastMember<RouteAttachmentPoint>(DbElementTypeInstance.RATTA);
            attachmentPoint.BasePoint = basePoint;
            return attachmentPoint;
        }
    }
}
