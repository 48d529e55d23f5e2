/*
 * Wraps a database element with WALL as its expected type; all section behaviour comes from
 * StructuralGenericSection.
 */
using Dravarix.Base.Geometry;
using Aveva.Core.Geometry;
using Aveva.Core.Database;
using Aveva.Core.Database.Filters;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    internal class WallElement : StructuralGenericSection, IWallElement
    {
        public WallElement(DbElement element) : base(element, DbElementTypeInstance.WALL)
        {
        }
    }
}
