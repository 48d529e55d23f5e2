/*
 * A dimension point fixed at an explicit world position stored in POS.
 */
using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    internal class PositionDimensionPoint : DimensionPoint, IPositionDimensionPoint
    {
        internal PositionDimensionPoint(DbElement element)
            : base(element,DbElementTypeInstance.DPOINT) { }

        public virtual IPosition Position
        {
            get => DbElement.GetWorldPosition(DbAttributeInstance.POS);
            set
            {
                // A null value resets POS to its default, and any other value is written as a
                // world position. The property is virtual, so subclasses may change this behavior.
                if (value == null)
                {
                    DbElement.SetAttributeDefault(DbAttributeInstance.POS);
                }
                else
                {
                    DbElement.SetWorldPosition(DbAttributeInstance.POS, value);
                }
            }
        }
    }
}
