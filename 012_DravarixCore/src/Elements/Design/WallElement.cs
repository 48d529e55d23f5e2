using Dravarix.Base.Geometry;
using Aveva.Core.Geometry;
using Aveva.Core.Database;
using Aveva.Core.Database.Filters;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Filters;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.Managed;
using Dravarix.Core.Elements.Validation.Helper.ElementSet;
using Dravarix.Core.Repositories;

namespace Dravarix.Core.Elements.Design
{
    internal class WallElement : StructuralGenericSection, IWallElement
    {
        public WallElement(DbElement element) : base(element, DbElementTypeInstance.WALL)
        {
        }
    }
}
