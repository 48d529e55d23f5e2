/*
 * Floor panel element that adds nothing to PanelLike beyond fixing the element type to FLOOR and
 * exposing IFloor.
 */
namespace Dravarix.Core.Elements.Design;

using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Geometry;
using Dravarix.Core.Converter;
using Dravarix.Core.Elements.Helper;
using Aveva.Core.Database;
using Aveva.ApplicationFramework;

internal class Floor : PanelLike, IFloor
{
	public Floor(DbElement element) : base(element, DbElementTypeInstance.FLOOR)
	{
	}

}
