/*
 * Wraps a CWAY database element as a cable way, which route attachment points below it report as
 * their routing master.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design.Cabling
{
    internal class CableWay : Element, ICableWay, IAvevaRoutingMaster
    {
        internal CableWay(DbElement element) : base(element, DbElementTypeInstance.CWAY)
        {
        }
    }
}
