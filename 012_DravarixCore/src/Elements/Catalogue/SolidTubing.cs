/*
 * Abstract base for the positive and negative tubing. It exposes only an axis and a diameter, both
 * fresh ExpressionStrings over the PAXI and PDIA attributes.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal abstract class SolidTubing : GeometryElement, ISolidTubing
	{
		public SolidTubing(DbElement dbElement, DbElementType expectedType) : base(dbElement, expectedType)
		{
		}

		public ExpressionString Axis => new(DbElement.GetString(DbAttributeInstance.PAXI));

		public ExpressionString Diameter => new(DbElement.GetString(DbAttributeInstance.PDIA));
	}
}
