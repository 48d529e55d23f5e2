/*
 * Defines an end connector brick whose piece count comes from its end palette type and whose build
 * is delegated to the end connector data provider.
 */
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Steelwork.Palettes;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Steelwork
{
    public class EndConnectorBrick : ConnectorBrick
    {
        public EndConnectorBrick (IBaseData data, IIdentifier identifier, SmallPartCategory category, IEndPaletteType paletteType, BrickType brickType, Positioning positioning)
            : base (data, identifier, category, paletteType.Pieces, brickType, positioning)
        {
            // Adds a provided state taken from the plate thickness proxy, built over the adapter,
            // sub-adapter and plain plate thickness gap properties.
            ProvidedStates.Add (EndConnectorProperties.PlateThicknessProxy.GetState(GapProperties.AdapterPlateThickness, GapProperties.SubAdapterPlateThickness, GapProperties.PlateThickness));

            Build = (context) => EndConnectorDataProvider.Instance.GetData(context, this);
        }
    }
}
