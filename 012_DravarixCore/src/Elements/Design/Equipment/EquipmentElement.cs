/*
 * Wraps EQUIPMENT and SUBEQUIPMENT database elements as oriented elements; each class only
 * supplies its element type to the OrientedElement base.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design.Equipment
{
    internal class EquipmentElement : OrientedElement, IEquipmentElement
    {
        internal EquipmentElement(DbElement element) : base(element, DbElementTypeInstance.EQUIPMENT)
        {
        }
    }
    
    internal class SubEquipmentElement : OrientedElement, ISubEquipmentElement
    {
        internal SubEquipmentElement(DbElement element) : base(element, DbElementTypeInstance.SUBEQUIPMENT)
        {
        }
    }
}
