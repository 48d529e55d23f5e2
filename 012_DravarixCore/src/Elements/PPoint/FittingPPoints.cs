/*
 * Point collection for fittings. Point positions and directions are read in element coordinates
 * and converted to world coordinates using the transform of the element's owner's owner.
 */
using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using Dravarix.Core.Converter;

namespace Dravarix.Core.Elements.PPoint
{
	internal class FittingPPoints : PPoints
	{
		public FittingPPoints(DbElement dbElement) : base(dbElement)
		{
		}
		/// <summary>
		/// Builds a new point object on each access, without checking the number against the point
		/// list.
		/// </summary>
		public override IPPoint this[int number] => new FittingPPoint(Owner, number);
	}
	internal class FittingPPoint : PPoint
	{
		public FittingPPoint(DbElement dbElement, int number) : base(dbElement, number)
		{
		}
		public override IDirection Direction => DbElement.GetDirection(DbAttributeInstance.PDIR, Qualifier).ToIDirection().ElementToWorld(DbElement.Owner.Owner!);

		public override IPosition Position => DbElement.GetPosition(DbAttributeInstance.PPOS, Qualifier).ToIPosition().ElementToWorld(DbElement.Owner.Owner!);
	}
}
