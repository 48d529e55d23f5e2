/*
 * Abstract base for the positive and negative pyramids. It exposes three axes, bottom and top
 * widths along B and C, bottom and top distances, and top offsets. Each is a fresh
 * ExpressionString over its string attribute.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal abstract class SolidPyramid : GeometryElement, ISolidPyramid
	{
		public SolidPyramid(DbElement dbElement, DbElementType expectedType) : base(dbElement, expectedType)
		{
		}

		public ExpressionString AAxis => new(DbElement.GetString(DbAttributeInstance.PAAX));

		public ExpressionString BAxis => new(DbElement.GetString(DbAttributeInstance.PBAX));

		public ExpressionString CAxis => new(DbElement.GetString(DbAttributeInstance.PCAX));

		/// <summary>
		/// The bottom widths read PBBT and PCBT; the top widths below read PBTP and PCTP. The B or
		/// C in each name matches the axis property of the same letter.
		/// </summary>
		public ExpressionString BottomBWidth => new(DbElement.GetString(DbAttributeInstance.PBBT));

		public ExpressionString BottomCWidth => new(DbElement.GetString(DbAttributeInstance.PCBT));

		public ExpressionString BottomDistance => new(DbElement.GetString(DbAttributeInstance.PBDI));

		public ExpressionString TopDistance => new(DbElement.GetString(DbAttributeInstance.PTDI));

		public ExpressionString TopBWidth => new(DbElement.GetString(DbAttributeInstance.PBTP));

		public ExpressionString TopCWidth => new(DbElement.GetString(DbAttributeInstance.PCTP));

		/// <summary>
		/// The offsets read PBOF and PCOF, one for each of the B and C directions, so the top can
		/// be shifted against the bottom.
		/// </summary>
		public ExpressionString TopBOffset => new(DbElement.GetString(DbAttributeInstance.PBOF));

		public ExpressionString TopCOffset => new(DbElement.GetString(DbAttributeInstance.PCOF));
	}
}
