using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Steelwork.Coupling
{
    /// <summary>
    /// Coupling Brick that can be used for the (lonely) starting point or that can be chained.
    /// </summary>
    public class CouplingBrick : CentralBuildableSteelBrick
    {
        /// <summary>
        /// Create a Coupling Brick.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="family"></param>
        /// <param name="brickType"></param>
        /// <param name="positioning"></param>
        public CouplingBrick(IBaseData data, IFamily family, BrickType brickType, Positioning positioning) :
            base(data, AddIdentifier(data, family, brickType, positioning), brickType, positioning)
        {
            Demand(SteelConnectionProperties.Coupling);
            Demand(SteelConnectionProperties.IdenticalProfiles);
            Demand(SteelConnectionProperties.RequireAllSidesAligned);
        }

        private static IIdentifier AddIdentifier(IBaseData data, IFamily family, BrickType brickType, Positioning positioning)
        {
            return Identification.Identification.AddIdentifier(data, family, brickType.ToIdExtension() + "_" + positioning.GetShortcut(), data.Caption + " (" + positioning.GetCaption() + ")");
        }
    }
}
