/*
 * Defines a lonely adapter brick that registers itself on construction and builds through the end
 * connector data provider, adding no design parameters of its own.
 */
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Steelwork
{
    public class FlexibleAdapterSteelBrick : BuildableSteelBrick
    {
        /// <summary>
        /// The identifier is derived from the positioning's extension, so each positioning produces
        /// a distinct identifier.
        /// </summary>
        public FlexibleAdapterSteelBrick(IBaseData data, IFamily family, Positioning positioning)
            : this(data, Identification.Identification.AddIdentifier(data, family, positioning.ToExtension()), positioning)
        { }

        public FlexibleAdapterSteelBrick(IBaseData data, IIdentifier identifier, Positioning positioning)
            : base(data, identifier, BrickType.Lonely, positioning)
        {
            IdentificationRegistry.Register<FlexibleAdapterSteelBrick> (data.Blueprint, this);

            Build = (ISteelBrickBuildContext context) => EndConnectorDataProvider.Instance.GetData(context, this);
        }
    }
}
