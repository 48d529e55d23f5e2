/*
 * Wraps an LPYRAMID database element as a solid pyramid; it adds no members to SolidPyramid.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class PositiveSolidPyramid : SolidPyramid, IPositiveSolidPyramid
	{
		public PositiveSolidPyramid(DbElement dbElement) : base(dbElement, DbElementTypeInstance.LPYRAMID)
		{
		}
	}
}
