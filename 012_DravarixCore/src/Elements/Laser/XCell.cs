/*
 * Wraps an XCELL element and reports its POS attribute as a world-coordinate position.
 */
using Aveva.Core.Database;
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Elements.Laser
{
	internal class XCell : Element, IXCell
	{
		public XCell(DbElement element) : base(element, DbElementTypeInstance.XCELL)
		{
		}

		public virtual IPosition Position => DbElement.GetWorldPosition(DbAttributeInstance.POS);

	}
}
