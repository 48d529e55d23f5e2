using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    /// A thin layer around AVEVA SCLAMP for typesafe development. Prefer this for
    /// new code.
    /// </summary>
    internal class SteelClamp : HangerMember, ISteelClamp
    {
        /// <summary>
        /// Direct instanciation.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="type">Subangle element type, like <see cref="DbElementTypeInstance.SCLAMP"/>.</param>
        public SteelClamp(DbElement element, DbElementType type = null) : base(element, type ?? DbElementTypeInstance.SCLAMP)
        {
        }
    }
}
