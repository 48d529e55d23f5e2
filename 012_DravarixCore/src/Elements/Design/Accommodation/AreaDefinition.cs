/*
 * Wraps an AREADEF database element as an area definition element.
 */
using Aveva.Core.Database;
using Dravarix.Base.Catalog.Elements;

namespace Dravarix.Core.Elements.Design.Accommodation
{
    internal class AreaDefinition : Element, IAreaDefinition
    {
        internal AreaDefinition(DbElement element) : base(element, DbElementTypeInstance.AREADEF)
        {
        }
    }
}
