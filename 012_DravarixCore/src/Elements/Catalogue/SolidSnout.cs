/*
 * Abstract base for the positive and negative snouts. It exposes two axes, bottom and top
 * diameters, bottom and top distances, and a top offset. Each is a fresh ExpressionString over its
 * string attribute.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal abstract class SolidSnout : GeometryElement, ISolidSnout
	{
		public SolidSnout(DbElement dbElement, DbElementType expectedType) : base(dbElement, expectedType)
		{
		}

		public ExpressionString AAxis => new(DbElement.GetString(DbAttributeInstance.PAAX));

		public ExpressionString BAxis => new(DbElement.GetString(DbAttributeInstance.PBAX));

		/// <summary>
		/// The bottom diameter reads PBDM and the top diameter reads PTDM. The distances use PBDI
		/// and PTDI, the same attributes as in the pyramid and cylinder-with-top bases.
		/// </summary>
		public ExpressionString BottomDiameter => new(DbElement.GetString(DbAttributeInstance.PBDM));

		public ExpressionString BottomDistance => new(DbElement.GetString(DbAttributeInstance.PBDI));

		public ExpressionString TopDistance => new(DbElement.GetString(DbAttributeInstance.PTDI));

		public ExpressionString TopDiameter => new(DbElement.GetString(DbAttributeInstance.PTDM));

		/// <summary>
		/// Reads POFF, a single offset, unlike the separate B and C offsets of SolidPyramid.
		/// </summary>
		public ExpressionString TopOffset => new(DbElement.GetString(DbAttributeInstance.POFF));
	}
}
