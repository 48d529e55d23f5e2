/*
 * Abstract base for the positive and negative dishes. It exposes axis, diameter, distance, height
 * and corner radius as ExpressionStrings. Each getter reads its string attribute again on every
 * access, so nothing is cached.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal abstract class SolidDish : GeometryElement, ISolidDish
	{
		public SolidDish(DbElement dbElement, DbElementType expectedType) : base(dbElement, expectedType)
		{
		}

		public ExpressionString Axis => new(DbElement.GetString(DbAttributeInstance.PAXI));

		public ExpressionString Diameter => new(DbElement.GetString(DbAttributeInstance.PDIA));

		public ExpressionString Distance => new(DbElement.GetString(DbAttributeInstance.PDIS));

		public ExpressionString Height => new(DbElement.GetString(DbAttributeInstance.PHEI));

		/// <summary>
		/// Reads PRAD, the attribute that SolidVertex exposes as Radius.
		/// </summary>
		public ExpressionString CornerRadius => new(DbElement.GetString(DbAttributeInstance.PRAD));
	}
}
