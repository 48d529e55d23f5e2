/*
 * Wraps an NSRTORUS database element as a rectangular torus. AppliesTo casts the integer NAPP
 * attribute to NegativeApplicant on each read, without a range check.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class NegativeSolidRectangularTorus : SolidRectangularTorus, INegativeSolidRectangularTorus
	{
		public NegativeSolidRectangularTorus(DbElement dbElement) : base(dbElement, DbElementTypeInstance.NSRTORUS)
		{
		}

		public NegativeApplicant AppliesTo => (NegativeApplicant)DbElement.GetInteger(DbAttributeInstance.NAPP);
	}
}
