/*
 * Wraps a catalogue database element of type NSCONE as a solid cone. It adds AppliesTo, which
 * casts the integer NAPP attribute to NegativeApplicant.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class NegativeSolidCone : SolidCone, INegativeSolidCone
	{
		public NegativeSolidCone(DbElement dbElement) : base(dbElement, DbElementTypeInstance.NSCONE)
		{
		}

		public NegativeApplicant AppliesTo => (NegativeApplicant)DbElement.GetInteger(DbAttributeInstance.NAPP);
	}
}
