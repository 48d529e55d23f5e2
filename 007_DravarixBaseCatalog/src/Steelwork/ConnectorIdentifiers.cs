/*
 * Creates a connector identifier. Its extension is the addition, an underscore, then the
 * positioning's shortcut; its picture is the data's picture, or the family's when the data has
 * none.
 */
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Steelwork
{
    public static class ConnectorIdentifiers
    {
        public static IIdentifier Get (IBaseData data, IFamily family, int pieces, Positioning positioning, string addition = "")
        {
            var connectorExtension = addition + "_" + positioning.GetShortcut ();
            return Identification.Identification.AddIdentifier (data, family, connectorExtension, data.Caption, (data.GetPic ?? family.GetPic), pieces);
        }
    }
}
