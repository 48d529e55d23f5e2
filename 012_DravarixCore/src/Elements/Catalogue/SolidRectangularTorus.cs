/*
 * Abstract base for the positive and negative rectangular tori. It exposes two axes, a diameter
 * and a height, each a new ExpressionString over its string attribute on every read.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal abstract class SolidRectangularTorus : GeometryElement, ISolidRectangularTorus
	{
		public SolidRectangularTorus(DbElement dbElement, DbElementType expectedType) : base(dbElement, expectedType)
		{
		}

		public ExpressionString AAxis => new(DbElement.GetString(DbAttributeInstance.PAAX));

		public ExpressionString BAxis => new(DbElement.GetString(DbAttributeInstance.PBAX));

		/// <summary>
		/// Diameter and Height read PDIA and PHEI, the same attributes that the cylinder and dish
		/// bases use.
		/// </summary>
		public ExpressionString Diameter => new(DbElement.GetString(DbAttributeInstance.PDIA));

		public ExpressionString Height => new(DbElement.GetString(DbAttributeInstance.PHEI));
	}
}
