/*
 * Grid elevation whose grid-plane ownership comes entirely from GridPlaneOwner, typed as
 * GRIDELEVATION.
 */
namespace Dravarix.Core.Elements.Design;

using Dravarix.Core.Elements.Helper;
using Aveva.Core.Database;

internal class GridElevation : GridPlaneOwner, IGridElevation
{
	public GridElevation(DbElement dbElement)
		: base(dbElement, DbElementTypeInstance.GRIDELEVATION)
	{
	}
}
