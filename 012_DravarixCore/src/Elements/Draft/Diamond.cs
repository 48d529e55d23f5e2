/*
 * Diamond shape element whose width and height are stored in XLEN and YLEN.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Graphics;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Draft
{
	internal class Diamond : SimpleShapeElement, IDiamond
	{
		internal Diamond(DbElement element)
			: base(element, DbElementTypeInstance.DIAMOND)
		{
		}

		/// <summary>
		/// Casts the shared ShapeAnchor origin code to and from the diamond-specific anchor type
		/// for the interface.
		/// </summary>
		DiamondShapeAnchor IDiamond.OriginCode { get => (DiamondShapeAnchor)OriginCode; set => OriginCode = (ShapeAnchor)value; }

		public double Width
		{
			get => DbElement.GetDouble(DbAttributeInstance.XLEN);
			set => DbElement.SetAttribute(DbAttributeInstance.XLEN, value);
		}

		public double Height
		{
			get => DbElement.GetDouble(DbAttributeInstance.YLEN);
			set => DbElement.SetAttribute(DbAttributeInstance.YLEN, value);
		}
	}
}
