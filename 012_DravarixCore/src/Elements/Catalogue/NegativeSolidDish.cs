/*
 * Wraps an NSDSH database element as a solid dish. AppliesTo casts the integer NAPP attribute to
 * NegativeApplicant on each read.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class NegativeSolidDish : SolidDish, INegativeSolidDish
	{
		public NegativeSolidDish(DbElement dbElement) : base(dbElement, DbElementTypeInstance.NSDSH)
		{
		}

		public NegativeApplicant AppliesTo => (NegativeApplicant)DbElement.GetInteger(DbAttributeInstance.NAPP);
	}
}
