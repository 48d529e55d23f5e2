/*
 * Wraps a POINTR element, a point on a cabling path, and reads its world position and fillet
 * radius. It links to the neighbouring path points through PreviousOrNull and NextOrNull. Each
 * neighbour is null when that element is missing or is not a path point.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design.Cabling
{
    internal class PointOnPathElement : Element, IPointOnPathElement
    {
        internal PointOnPathElement(DbElement element) : base(element, DbElementTypeInstance.POINTR)
        {
        }

        public IPosition Position => DbElement.GetWorldPosition(DbAttributeInstance.POS);

        public double FilletRadius => DbElement.GetDouble(DbAttributeInstance.FRAD);

        public IPointOnPathElement? PreviousPointOrNull => PreviousOrNull as IPointOnPathElement;
        
        public IPointOnPathElement? NextPointOrNull => NextOrNull as IPointOnPathElement;
    }
}
