/*
 * Wraps an SEXTRUSION database element as a solid extrusion; it adds no members to SolidExtrusion.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class PositiveSolidExtrusion : SolidExtrusion, IPositiveSolidExtrusion
	{
		public PositiveSolidExtrusion(DbElement dbElement) : base(dbElement, DbElementTypeInstance.SEXTRUSION)
		{
		}
	}
}
