/*
 * Wraps an LSNOUT database element as a solid snout; it adds no members to SolidSnout.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class PositiveSolidSnout : SolidSnout, IPositiveSolidSnout
	{
		public PositiveSolidSnout(DbElement dbElement) : base(dbElement, DbElementTypeInstance.LSNOUT)
		{
		}
	}
}
