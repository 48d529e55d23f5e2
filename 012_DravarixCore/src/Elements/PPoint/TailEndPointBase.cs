/*
 * Binds the end point base to the tail attributes: number 2, with TCON, TDIR, TBOR, TPOS and TREF,
 * and LTAI as the positioned flag.
 */
using Aveva.Core.Database;
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Elements.PPoint
{
	/// <summary>
	/// The outside diameter attribute is not chosen here and is left for concrete subclasses to
	/// supply.
	/// </summary>
	internal abstract class TailEndPointBase : EndPointBase
	{
		protected TailEndPointBase(DbElement element) : base(element) { }

		public override int Number => 2;
		public override bool IsPositioned
		{
			get => Element.GetBool(DbAttributeInstance.LTAI);
			set => Element.SetAttribute(DbAttributeInstance.LTAI, value);
		}

		protected override DbAttribute ConnectionTypeAttribute => DbAttributeInstance.TCON;

		protected override DbAttribute DirectionAttribute => DbAttributeInstance.TDIR;

		protected override DbAttribute NominalDiameterAttribute => DbAttributeInstance.TBOR;

		protected override DbAttribute PositionAttribute => DbAttributeInstance.TPOS;

		protected override DbAttribute ConnectedElementAttribute => DbAttributeInstance.TREF;
	}
}
