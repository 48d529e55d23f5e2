/*
 * Point collection for subfittings. Direction is converted like a fitting's, through the owner's
 * owner transform, while position is read directly in world coordinates.
 */
using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using Dravarix.Core.Converter;

namespace Dravarix.Core.Elements.PPoint
{
	internal class SubfittingPPoints : PPoints
	{
		public SubfittingPPoints(DbElement dbElement) : base(dbElement)
		{
		}
		public override IPPoint this[int number] => new SubfittingPPoint(Owner, number);
	}
	internal class SubfittingPPoint : FittingPPoint
	{
		public SubfittingPPoint(DbElement dbElement, int number) : base(dbElement, number)
		{
		}
		/// <summary>
		/// Overrides the fitting conversion, so the position skips the owner's owner transform.
		/// </summary>
		public override IPosition Position => DbElement.GetWorldPosition(DbAttributeInstance.PPOS, Qualifier);
	}
}
