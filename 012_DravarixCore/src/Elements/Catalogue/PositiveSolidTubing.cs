/*
 * Wraps a TUBE database element as solid tubing; it adds no members to SolidTubing.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class PositiveSolidTubing : SolidTubing, IPositiveSolidTubing
	{
		public PositiveSolidTubing(DbElement dbElement) : base(dbElement, DbElementTypeInstance.TUBE)
		{
		}
	}
}
