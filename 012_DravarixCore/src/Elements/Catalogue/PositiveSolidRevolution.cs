/*
 * Wraps an SREVOLUTION database element as a solid revolution; it adds no members to
 * SolidRevolution.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class PositiveSolidRevolution : SolidRevolution, IPositiveSolidRevolution
	{
		public PositiveSolidRevolution(DbElement dbElement) : base(dbElement, DbElementTypeInstance.SREVOLUTION)
		{
		}
	}
}
