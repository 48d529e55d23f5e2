/*
 * Wraps an NSEXTRUSION database element as a solid extrusion, with its vertex loop lookup.
 * AppliesTo casts the integer NAPP attribute to NegativeApplicant on each read.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class NegativeSolidExtrusion : SolidExtrusion, INegativeSolidExtrusion
	{
		public NegativeSolidExtrusion(DbElement dbElement) : base(dbElement, DbElementTypeInstance.NSEXTRUSION)
		{
		}

		public NegativeApplicant AppliesTo => (NegativeApplicant)DbElement.GetInteger(DbAttributeInstance.NAPP);
	}
}
