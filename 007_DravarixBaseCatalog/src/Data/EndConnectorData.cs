/*
 * Base data for an end connector. It passes a null string as the second base argument and keeps
 * the given palette type without checking it.
 */
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Steelwork.Palettes;

namespace Dravarix.Base.Catalog.Data
{
	public class EndConnectorData : BaseData
	{
		public EndConnectorData(string dravarixId, IEndPaletteType paletteType)
			: base(dravarixId, (string) null)
		{
			PaletteType = paletteType;
		}

		public IEndPaletteType PaletteType { get; }
	}
}
