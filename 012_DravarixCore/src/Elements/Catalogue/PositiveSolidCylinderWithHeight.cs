/*
 * Wraps an SCYLINDER database element as a cylinder given by height; it adds no members of its
 * own.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class PositiveSolidCylinderWithHeight : SolidCylinderWithHeight, IPositiveSolidCylinderWithHeight
	{
		public PositiveSolidCylinderWithHeight(DbElement dbElement) : base(dbElement, DbElementTypeInstance.SCYLINDER)
		{
		}
	}
}
