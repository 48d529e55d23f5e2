/*
 * Wraps an admin world database element, with all of its behaviour inherited from UnknownWorld.
 */
using Aveva.Core.Database;
using Dravarix.Core.Elements.Helper;
using JetBrains.Annotations;

namespace Dravarix.Core.Elements.Admin
{
    internal class AdminWorld : UnknownWorld, IAdminWorld
    {
        [UsedImplicitly]
        internal AdminWorld(DbElement element) : base(element)
        {
        }
    }
}
