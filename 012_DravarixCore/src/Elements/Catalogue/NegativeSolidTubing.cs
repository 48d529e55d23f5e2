/*
 * Wraps an NTUBE database element as solid tubing. AppliesTo casts the integer NAPP attribute to
 * NegativeApplicant on each read, without a range check.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class NegativeSolidTubing : SolidTubing, INegativeSolidTubing
	{
		public NegativeSolidTubing(DbElement dbElement) : base(dbElement, DbElementTypeInstance.NTUBE)
		{
		}

		public NegativeApplicant AppliesTo => (NegativeApplicant)DbElement.GetInteger(DbAttributeInstance.NAPP);
	}
}
