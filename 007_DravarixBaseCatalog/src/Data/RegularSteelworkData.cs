/*
 * Steelwork data subtype that only passes its identifier on to SteelworkData.
 */
namespace Dravarix.Base.Catalog.Data
{
	public class RegularSteelworkData : SteelworkData
	{
		public RegularSteelworkData(string dravarixId)
			: base(dravarixId)
		{
		}
	}
}
