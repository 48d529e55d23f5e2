namespace Dravarix.Core.Elements.Design;

using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Singletons;
using Aveva.Core.Database;
using Dravarix.Core.Commands.Functions;
using Aveva.ApplicationFramework;

internal class GeneralWall : PanelLike, IGeneralWall
{
	public GeneralWall(DbElement element)
		:base(element, DbElementTypeInstance.GWALL)
	{
	}
}
