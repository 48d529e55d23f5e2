/*
 * Wraps an SLOOP element whose vertices are its members.
 */
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
    internal class SolidVertexLoop : Element, ISolidVertexLoop
    {
        public SolidVertexLoop(DbElement element) : base(element, DbElementTypeInstance.SLOOP)
        {
        }

        /// <summary>
        /// Filters members lazily by type, so members that are not ISolidVertex are skipped.
        /// </summary>
        public IEnumerable<ISolidVertex> Vertices => Members.OfType<ISolidVertex>();
    }
}
