/*
 * Fixing element exposed as a free design element; it inherits all structural catalogue behaviour
 * unchanged, typed as FIXING.
 */
namespace Dravarix.Core.Elements.Design;

using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Geometry;
using Dravarix.Core.Converter;
using Dravarix.Core.Elements.Helper;
using Aveva.Core.Database;

internal class FreeFixing : StructuralCatalogDefinedElement, IFreeDesignElement
{
	public FreeFixing(DbElement dbElement) : base(dbElement, DbElementTypeInstance.FIXING)
	{
	}
}
