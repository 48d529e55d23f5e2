/*
 * Circle shape element whose diameter is read from and written to DIAM.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Graphics;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Draft
{
	internal class Circle : SimpleShapeElement, ICircle
	{
		internal Circle(DbElement element)
			: base(element, DbElementTypeInstance.CIRCLE)
		{

		}

		/// <summary>
		/// The interface narrows the shared ShapeAnchor origin code to CircleShapeAnchor by casting
		/// in both directions.
		/// </summary>
		CircleShapeAnchor ICircle.OriginCode { get => (CircleShapeAnchor)OriginCode; set => OriginCode = (ShapeAnchor)value; }

		public double Diameter
		{
			get => DbElement.GetDouble(DbAttributeInstance.DIAM);
			set => DbElement.SetAttribute(DbAttributeInstance.DIAM, value);
		}
	}
}
