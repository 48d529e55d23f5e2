/*
 * Shared base for the head and tail ends of an element. Each property reads or writes one
 * attribute whose identity a subclass supplies, so the same logic serves both ends. ConnectTo
 * copies another point's position, reversed direction, connection type and bore onto this end and
 * then marks it positioned. The explicit IPPoint members expose the read side of the same
 * properties.
 */
using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using System;

namespace Dravarix.Core.Elements.PPoint
{
	internal abstract class EndPointBase : IEndPoint
	{
		protected readonly DbElement Element;

		public abstract int Number { get; }

		public IElement? Owner => AvevaElementFactory.GetOrNull(Element);

		protected EndPointBase(DbElement element)
		{
			// A null element is rejected here, so every attribute access can rely on one being
			// present.
			Element = element ?? throw new ArgumentNullException(nameof(element));
		}


		public string? ConnectionType
		{
			get => Element.GetString(ConnectionTypeAttribute);
			set
			{
				// Null or empty resets the attribute to its default rather than storing an empty
				// value.
				if (string.IsNullOrEmpty(value))
					Element.SetAttributeDefault(ConnectionTypeAttribute);
				else
					Element.SetAttribute(ConnectionTypeAttribute, value!);
			}
		}
		protected abstract DbAttribute ConnectionTypeAttribute { get; }

		public IDirection Direction
		{
			get => Element.GetWorldDirection(DirectionAttribute);
			set => Element.SetWorldDirection(DirectionAttribute, value);
		}
		protected abstract DbAttribute DirectionAttribute { get; }

		public double NominalDiameter
		{
			get => Element.GetDouble(NominalDiameterAttribute);
			set => Element.SetAttribute(NominalDiameterAttribute, value);
		}
		protected abstract DbAttribute NominalDiameterAttribute { get; }

		public double OutsideDiameter => Element.GetDouble(OutsideDiameterAttribute);
		protected abstract DbAttribute OutsideDiameterAttribute { get; }

		public abstract bool IsPositioned { get; set; }

		public IPosition Position
		{
			get => Element.GetWorldPosition(PositionAttribute);
			set => Element.SetWorldPosition(PositionAttribute, value);
		}
		protected abstract DbAttribute PositionAttribute { get; }

		public IElement? ConnectedElement
		{
			get => Element.GetElement<IElement>(ConnectedElementAttribute);
			set => Element.SetAttribute(ConnectedElementAttribute, value);
		}
		protected abstract DbAttribute ConnectedElementAttribute { get; }



		#region Implementation of IPPoint
		string? IPPoint.ConnectionType => ConnectionType;

		IDirection IPPoint.Direction => Direction;

		double IPPoint.NominalDiameter => NominalDiameter;
		#endregion

		public void ConnectTo(IPPoint pPoint)
		{
			if (pPoint == null)
				throw new ArgumentNullException(nameof(pPoint));
			// When the other point belongs to this same element or to its owner, the connection
			// reference is cleared instead of pointing at it.
			if (this.Owner.Equals(pPoint.Owner) || this.Owner.Equals(pPoint.Owner.Owner))
				ConnectedElement = null;
			else
				ConnectedElement = pPoint.Owner;
			Position = pPoint.Position;
			// This end faces the other point, so its direction is the reverse of the other point's
			// direction.
			Direction = pPoint.Direction.Opposite();
			ConnectionType = pPoint.ConnectionType;
			NominalDiameter = pPoint.NominalDiameter;
			// Flags this end as positioned through the subclass's flag attribute, LHEA for the
			// head and LTAI for the tail.
			IsPositioned = true;
		}
	}
}
