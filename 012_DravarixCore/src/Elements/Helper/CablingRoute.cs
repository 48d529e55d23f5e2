/*
 * Wraps a catalogue-defined element as a cable route. Its arrive point, leave point and direction
 * come from the positioning element found on its owner, and its length is read directly from HEIG.
 */
using Aveva.Core.Database;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using System;

namespace Dravarix.Core.Elements.Helper
{
	internal class CablingRoute : CatalogueDefinedElement
	{
		public CablingRoute(DbElement dbElement, DbElementType expectedType) : base(dbElement, expectedType)
		{
			// The positioning element is looked up once, when the route is constructed. If the
			// factory returns null, reading ArrivePoint, LeavePoint or Direction throws.
			PositioningElement = AvevaElementFactory.GetOrNull<Design.Cabling.ICablingPositioningElement>(dbElement.Owner!);
		}

		private Design.Cabling.ICablingPositioningElement? PositioningElement { get; }

		public double Length => DbElement.GetDouble(DbAttributeInstance.HEIG);
		/// <summary>
		/// Points from the arrive point's position toward the leave point's position.
		/// </summary>
		public IDirection Direction => new Direction(this.ArrivePoint.Position, this.LeavePoint.Position);
		public IRoutingOwner Owner => this.GetOwnerWithType<IRoutingOwner>(true)!;

		public void ConnectToPrevious()
		{
			// Always throws, so callers cannot connect a cable route to a previous element.
			throw new NotImplementedException("Not available for cable ways.");
		}
		public void SetArriveAndLeavePointNumbers(int? arrivePointNumber = null, int? leavePointNumber = null)
		{
		}
		public Dravarix.Core.Elements.PPoint.IPPoint ArrivePoint => PositioningElement!.ArrivePoint;
		public Dravarix.Core.Elements.PPoint.IPPoint LeavePoint => PositioningElement!.LeavePoint;
	}
}
