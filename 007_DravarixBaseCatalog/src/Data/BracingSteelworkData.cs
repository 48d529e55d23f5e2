/*
 * Steelwork data subtype that only passes its identifier on to SteelworkData.
 */
namespace Dravarix.Base.Catalog.Data
{
	public class BracingSteelworkData : SteelworkData
	{
		public BracingSteelworkData(string dravarixId)
			: base(dravarixId)
		{
		}
	}
}
