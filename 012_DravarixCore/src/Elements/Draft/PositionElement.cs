/*
 * A child element holding one world position in POS. SteppedPlane adds one of these per step
 * point, in order.
 */
using Aveva.Core.Database;
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Elements.Draft
{
    internal class PositionElement : Element, IPositionElement
    {
        internal PositionElement(DbElement element)
            : base(element, DbElementTypeInstance.WPOS) { }

        public IPosition Position
        {
            get => DbElement.GetWorldPosition(DbAttributeInstance.POS);
            set => DbElement.SetWorldPosition(DbAttributeInstance.POS, value);
        }
    }
}
