/*
 * Wraps a ZONE element. Each factory method appends a new structure, support or restraint as the
 * zone's last member and does no further setup.
 */
using Aveva.Core.Database;
using Aveva.Core.Database.Filters;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    internal class Zone : OrientedElement, IZone
    {
        internal Zone(DbElement element) : base(element, DbElementTypeInstance.ZONE) { }

        public IStructure CreateStructure() => CreateAsLastMember<IStructure>(DbElementTypeInstance.STRUCTURE);

        public Supports.ISuppo CreateSuppo() => CreateAsLastMember<Supports.ISuppo>(DbElementTypeInstance.SUPPORT);

        public IRestraint CreateRestraint() => CreateAsLastMember<IRestraint>(DbElementTypeInstance.RESTRAINT);
    }
}
