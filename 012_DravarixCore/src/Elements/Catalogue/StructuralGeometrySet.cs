/*
 * Wraps a GMSSET set whose interface view lists only geometry members.
 */
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
    internal class StructuralGeometrySet : CatalogueComponentSet, IStructuralGeometrySet
    {
        public StructuralGeometrySet(DbElement dbElement) : base(dbElement, DbElementTypeInstance.GMSSET)
        {
            
        }
        /// <summary>
        /// Explicit interface member: through IStructuralGeometrySet only
        /// IStructuralGeometryElement members appear, while the class's own Members stays
        /// unfiltered.
        /// </summary>
        IEnumerable<IStructuralGeometryElement> IStructuralGeometrySet.Members => Members.OfType<IStructuralGeometryElement>();
    }
}
