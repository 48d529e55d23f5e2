/*
 * Wraps an NSREVOLUTION database element as a solid revolution, with its vertex loop lookup.
 * AppliesTo casts the integer NAPP attribute to NegativeApplicant on each read.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class NegativeSolidRevolution : SolidRevolution, INegativeSolidRevolution
	{
		public NegativeSolidRevolution(DbElement dbElement) : base(dbElement, DbElementTypeInstance.NSREVOLUTION)
		{
		}

		public NegativeApplicant AppliesTo => (NegativeApplicant)DbElement.GetInteger(DbAttributeInstance.NAPP);
	}
}
