/*
 * Wraps an SCONE database element as a solid cone; it adds no members to SolidCone.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class PositiveSolidCone : SolidCone, IPositiveSolidCone
	{
		public PositiveSolidCone(DbElement dbElement) : base(dbElement, DbElementTypeInstance.SCONE)
		{
		}
	}
}
