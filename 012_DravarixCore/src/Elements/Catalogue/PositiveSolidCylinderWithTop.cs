/*
 * Wraps an LCYLINDER database element as a cylinder given by bottom and top distances; it adds no
 * members of its own.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class PositiveSolidCylinderWithTop : SolidCylinderWithTop, IPositiveSolidCylinderWithTop
	{
		public PositiveSolidCylinderWithTop(DbElement dbElement) : base(dbElement, DbElementTypeInstance.LCYLINDER)
		{
		}
	}
}
