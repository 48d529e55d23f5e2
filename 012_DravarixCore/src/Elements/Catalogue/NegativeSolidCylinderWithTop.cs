/*
 * Wraps an NLCYLINDER database element as a cylinder given by bottom and top distances. AppliesTo
 * casts the integer NAPP attribute to NegativeApplicant on each read.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class NegativeSolidCylinderWithTop : SolidCylinderWithTop, INegativeSolidCylinderWithTop
	{
		public NegativeSolidCylinderWithTop(DbElement dbElement) : base(dbElement, DbElementTypeInstance.NLCYLINDER)
		{
		}

		public NegativeApplicant AppliesTo => (NegativeApplicant)DbElement.GetInteger(DbAttributeInstance.NAPP);
	}
}
