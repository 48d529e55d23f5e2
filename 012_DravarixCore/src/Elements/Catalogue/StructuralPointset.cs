/*
 * Wraps a PTSSET catalogue set with no members of its own.
 */
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
    internal class StructuralPointset : CatalogueComponentSet, IStructuralPointset
    {
        public StructuralPointset(DbElement dbElement) : base(dbElement, DbElementTypeInstance.PTSSET)
        {
        }
    }
}
