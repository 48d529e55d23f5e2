/*
 * Wraps an STCATEGORY element with no members beyond Element.
 */
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
    internal class StructuralCategory : Element, IStructuralCategory
    {
        public StructuralCategory(DbElement dbElement) : base(dbElement, DbElementTypeInstance.STCATEGORY)
        {
        }
    }
}
