/*
 * Base data entry that always passes Picturing.GetNoPic with its identifier.
 */
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Data
{
	public class DescriptionData : BaseData
	{
		public DescriptionData(string dravarixId)
			: base(dravarixId, Picturing.GetNoPic)
		{
		}
	}
}
