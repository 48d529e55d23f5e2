/*
 * General wall panel; all behaviour comes from PanelLike, with the element type fixed to GWALL.
 */
namespace Dravarix.Core.Elements.Design;

using Dravarix.Core.Elements.Helper;
using Aveva.Core.Database;
using Aveva.ApplicationFramework;

internal class GeneralWall : PanelLike, IGeneralWall
{
	public GeneralWall(DbElement element)
		:base(element, DbElementTypeInstance.GWALL)
	{
	}
}
