/*
 * Steelwork data subtype that only passes its identifier on to SteelworkData.
 */
namespace Dravarix.Base.Catalog.Data
{
	public class CouplingSteelworkData : SteelworkData
	{
		public CouplingSteelworkData(string dravarixId)
			: base(dravarixId)
		{
		}
	}
}
