/*
 * Lonely central steel brick fixed at the bottom position that demands the passing connection
 * property and provides a bracing angle of 0. Unlike the hat brick, it does not build on the cross
 * brick.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork.SmallParts;

namespace Dravarix.Base.Catalog.Steelwork.Passing
{
  public class PassingHatBrick : CentralBuildableSteelBrick
  {
    public PassingHatBrick(IBaseData data, IFamily family) : base(data, family, BrickType.Lonely, Positioning.Bottom)
    {
      Demand(SteelConnectionProperties.Passing);
      ProvidedStates.Add(EndConnectorProperties.BracingAngle.GetState(0));
    }
  }
}
