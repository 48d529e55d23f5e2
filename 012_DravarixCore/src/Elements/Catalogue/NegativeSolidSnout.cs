/*
 * Wraps an NLSNOUT database element as a solid snout. AppliesTo casts the integer NAPP attribute
 * to NegativeApplicant on each read, without a range check.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class NegativeSolidSnout : SolidSnout, INegativeSolidSnout
	{
		public NegativeSolidSnout(DbElement dbElement) : base(dbElement, DbElementTypeInstance.NLSNOUT)
		{
		}

		public NegativeApplicant AppliesTo => (NegativeApplicant)DbElement.GetInteger(DbAttributeInstance.NAPP);
	}
}
