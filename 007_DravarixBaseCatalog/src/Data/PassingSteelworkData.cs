/*
 * Steelwork data subtype that only passes its identifier on to SteelworkData.
 */
namespace Dravarix.Base.Catalog.Data
{
	public class PassingSteelworkData : SteelworkData
	{
		public PassingSteelworkData(string dravarixId)
			: base(dravarixId)
		{
		}
	}
}
