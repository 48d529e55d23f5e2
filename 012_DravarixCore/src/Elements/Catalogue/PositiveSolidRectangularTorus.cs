/*
 * Wraps an SRTORUS database element as a rectangular torus; it adds no members to
 * SolidRectangularTorus.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class PositiveSolidRectangularTorus : SolidRectangularTorus, IPositiveSolidRectangularTorus
	{
		public PositiveSolidRectangularTorus(DbElement dbElement) : base(dbElement, DbElementTypeInstance.SRTORUS)
		{
		}
	}
}
