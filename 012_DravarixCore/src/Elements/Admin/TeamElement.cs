/*
 * Wraps a TEAM element with no members beyond Element.
 */
using Aveva.Core.Database;
using JetBrains.Annotations;

namespace Dravarix.Core.Elements.Admin
{
    internal class TeamElement : Element, ITeamElement
    {
        [UsedImplicitly]
        internal TeamElement(DbElement element) : base(element, DbElementTypeInstance.TEAM) { }
    }
}
