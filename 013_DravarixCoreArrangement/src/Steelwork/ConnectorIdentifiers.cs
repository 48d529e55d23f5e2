/*
 * Builds and registers an identifier for a connector from its positioning, sub-positioning and
 * palette type.
 */
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Core.Arrangement.Steelwork.Palettes;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Arrangement.Steelwork
{
	public static class ConnectorIdentifiers
	{
		public static IIdentifier Get(IBaseData data, IFamily family, IPaletteType paletteType, Positioning positioning, SubPositioning subPositioning, string addition = "")
		{
			string extension = addition + "_" + positioning.GetShortcut() + subPositioning.GetShortcut();
			// A piece count of 1 adds no prefix, while 3 pieces put "3×" before the caption. The
			// positioning caption follows in parentheses.
			string des = (paletteType.Pieces == 1 ? "" : $"{paletteType.Pieces}×") + data.Caption + " (" + positioning.GetCaption(subPositioning) + ")";
			// Falls back to the family's picture source when the data's is null.
			return Dravarix.Base.Catalog.Identification.Identification.AddIdentifier(data, family, extension, des, ((IPictured)data).GetPic ?? ((IPictured)family).GetPic);
		}
	}
}
