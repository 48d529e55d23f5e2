/*
 * Wraps a ROOM database element as a room element and adds no members of its own.
 */
using Aveva.Core.Database;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Elements.Design.Accommodation
{
    internal class Room : Element, IRoom
    {
        internal Room(DbElement element) : base(element, DbElementTypeInstance.ROOM)
        {
        }
    }
}
