/*
 * Wraps a SITE element as an oriented element, whose CreateZone appends a new ZONE as its last
 * member.
 */
using Aveva.Core.Database;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    internal class Site : OrientedElement, ISite
    {
        internal Site(DbElement element) : base(element, DbElementTypeInstance.SITE)
        {
        }

        public IZone CreateZone()
        {
            return this.CreateAsLastMember<IZone>(DbElementTypeInstance.ZONE);
        }
    }
}
