/*
 * Base for lonely steel bricks that demand the unconnected connection property and are followed by
 * the unconnected end brick. Each subclass chooses the positioning.
 */
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Steelwork
{
    public class UnconnectedSteelBrick : CentralBuildableSteelBrick
    {
        public UnconnectedSteelBrick(IBaseData data, IFamily family, Positioning positioning) : base(data, family, Combination.BrickType.Lonely, positioning) 
        {
            Demand(SteelConnectionProperties.Unconnected);
            AddSuccessor(SteelEndBricks.UnconnectedEnd);
        }
    }
}
