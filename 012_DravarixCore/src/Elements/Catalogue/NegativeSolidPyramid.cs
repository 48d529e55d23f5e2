/*
 * Wraps an NLPYRAMID database element as a solid pyramid. AppliesTo casts the integer NAPP
 * attribute to NegativeApplicant on each read, without a range check.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class NegativeSolidPyramid : SolidPyramid, INegativeSolidPyramid
	{
		public NegativeSolidPyramid(DbElement dbElement) : base(dbElement, DbElementTypeInstance.NLPYRAMID)
		{
		}

		public NegativeApplicant AppliesTo => (NegativeApplicant)DbElement.GetInteger(DbAttributeInstance.NAPP);
	}
}
