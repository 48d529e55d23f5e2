/*
 * Defines a start connector brick with no small-part category, whose piece count comes from the
 * start palette type and which builds through the start connector data provider. It adds no
 * registration beyond what the ConnectorBrick base constructor does.
 */
using Dravarix.Base.Catalog.Steelwork.Palettes;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Steelwork
{
    public class StartConnectorBrick : ConnectorBrick
    {
        public StartConnectorBrick(IBaseData data, IIdentifier identifier, IStartPaletteType paletteType, BrickType brickType, Positioning positioning)
            : base(data, identifier, null, paletteType.Pieces, brickType, positioning)
        {
            Build = (context) => StartConnectorDataProvider.Instance.GetData(context, this);
        }
    }
}
