/*
 * Subtype of passing steelwork data that only passes its identifier on to the base.
 */
namespace Dravarix.Base.Catalog.Data
{
	public class CrossAngleSteelworkData : PassingSteelworkData
	{
		public CrossAngleSteelworkData(string dravarixId)
			: base(dravarixId)
		{
		}
	}
}
