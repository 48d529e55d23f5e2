/*
 * Wraps the team world, which can add new team elements below itself.
 */
using Aveva.Core.Database;
using JetBrains.Annotations;

namespace Dravarix.Core.Elements.Admin
{
    internal class TeamWorld : Element, ITeamWorld
    {
        [UsedImplicitly]
        internal TeamWorld(DbElement element) : base(element, DbElementTypeInstance.TEAMWORLD) { }

        public ITeamElement CreateTeam(string name)
        {
            // Appends a TEAM member at the end of the member list, naming it in the same call.
            return this.CreateAsLastMember<ITeamElement>(DbElementTypeInstance.TEAM, name);
        }
    }
}
