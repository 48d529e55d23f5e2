/*
 * Steelwork data subtype that only passes its identifier on to SteelworkData.
 */
namespace Dravarix.Base.Catalog.Data
{
	public class CapSteelworkData : SteelworkData
	{
		public CapSteelworkData(string dravarixId)
			: base(dravarixId)
		{
		}
	}
}
