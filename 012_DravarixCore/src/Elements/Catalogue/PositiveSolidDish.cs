/*
 * Wraps an SDSH database element as a solid dish, adding no members.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class PositiveSolidDish : SolidDish, IPositiveSolidDish
	{
		public PositiveSolidDish(DbElement dbElement) : base(dbElement, DbElementTypeInstance.SDSH)
		{
		}
	}
}
