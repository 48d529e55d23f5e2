/*
 * Binds the end point base to the head attributes: number 1, with HCON, HDIR, HBOR, HPOS and HREF,
 * and LHEA as the positioned flag.
 */
using Aveva.Core.Database;
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Elements.PPoint
{
	/// <summary>
	/// The outside diameter attribute is not chosen here and is left for concrete subclasses to
	/// supply.
	/// </summary>
	internal abstract class HeadEndPointBase : EndPointBase
	{
		protected HeadEndPointBase(DbElement element) : base(element) { }

		public override int Number => 1;
		public override bool IsPositioned
		{
			get => Element.GetBool(DbAttributeInstance.LHEA);
			set => Element.SetAttribute(DbAttributeInstance.LHEA, value);
		}

		protected override DbAttribute ConnectionTypeAttribute => DbAttributeInstance.HCON;

		protected override DbAttribute DirectionAttribute => DbAttributeInstance.HDIR;

		protected override DbAttribute NominalDiameterAttribute => DbAttributeInstance.HBOR;

		protected override DbAttribute PositionAttribute => DbAttributeInstance.HPOS;

		protected override DbAttribute ConnectedElementAttribute => DbAttributeInstance.HREF;
	}
}
