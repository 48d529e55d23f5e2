/*
 * Wraps an NSCYLINDER database element as a cylinder given by its height. AppliesTo casts the
 * integer NAPP attribute to NegativeApplicant on each read.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class NegativeSolidCylinderWithHeight : SolidCylinderWithHeight, INegativeSolidCylinderWithHeight
	{
		public NegativeSolidCylinderWithHeight(DbElement dbElement) : base(dbElement, DbElementTypeInstance.NSCYLINDER)
		{
		}

		public NegativeApplicant AppliesTo => (NegativeApplicant)DbElement.GetInteger(DbAttributeInstance.NAPP);
	}
}
