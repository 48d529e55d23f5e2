/*
 * Cross steel brick fixed at the bottom position. On top of the inherited cross demand, it
 * provides the end-on-outer-posline state and a bracing angle of 0.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork.SmallParts;

namespace Dravarix.Base.Catalog.Steelwork.Passing
{
  public class HatBrick : CrossSteelBrick
  {
    public HatBrick(IBaseData data, IFamily family) : base(data, family, Positioning.Bottom)
    {
      ProvidedStates.Add(SteelPackageProperties.EndOnOuterPosline);
      ProvidedStates.Add(EndConnectorProperties.BracingAngle.GetState(0));
    }
  }
}
