/*
 * Wraps an SPRFILE catalogue component and follows its references to a structural pointset and
 * geometry set.
 */
using Aveva.Core.Database;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Catalogue
{
    internal class StructuralCatalogueComponent : CatalogueComponent, IStructuralCatalogueComponent
    {
        public StructuralCatalogueComponent(DbElement dbElement) : base(dbElement, DbElementTypeInstance.SPRFILE)
        {
        }
        /// <summary>
        /// Resolves the element referenced by PSTR, with GSTR doing the same for the geometry set.
        /// </summary>
        public IStructuralPointset StructuralPointset => DbElement.GetElement<IStructuralPointset>(DbAttributeInstance.PSTR);
        public IStructuralGeometrySet StructuralGeometrySet => DbElement.GetElement<IStructuralGeometrySet>(DbAttributeInstance.GSTR);
    }
}
