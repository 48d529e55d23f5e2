/*
 * Catalogue-defined base for structural elements. It adds only a Function string, read from and
 * written to the FUNC attribute without validation.
 */
using Dravarix.Core.Elements;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Helper
{
	internal abstract class StructuralCatalogDefinedElement : CatalogueDefinedElement, IStructuralElement
	{
		protected StructuralCatalogDefinedElement(DbElement dbElement, DbElementType expectedType)
			: base(dbElement, expectedType) { }

		public string Function
		{
			get => DbElement.GetString(DbAttributeInstance.FUNC);
			set => DbElement.SetAttribute(DbAttributeInstance.FUNC, value);
		}
	}
}
