/*
 * Wraps an MDBW element with no members beyond Element.
 */
using Aveva.Core.Database;
using JetBrains.Annotations;

namespace Dravarix.Core.Elements.Admin
{
    internal class MdbWorld : Element, IMdbWorld
    {
        [UsedImplicitly]
        internal MdbWorld(DbElement element) : base(element, DbElementTypeInstance.MDBW)
        {
        }
    }
}
