/*
 * Cross steel brick at the bottom position that requires a specific attached sub-profile. It
 * provides that profile as a state together with an end rotation of 90, and puts the sub-profile's
 * start brick before itself. It also demands the sub-profile's length requirement, but only when
 * one is set.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork.SmallParts;

namespace Dravarix.Base.Catalog.Steelwork.Passing
{
  public class CrossConsoleBrick : CrossSteelBrick
  {
    public CrossConsoleBrick(IBaseData data, IProfileData requiredSubProfile, IFamily family) : base(data, family, Positioning.Bottom)
    {
      ProvidedStates.Add(SteelPackageProperties.RequiredAttachedProfile.GetState(requiredSubProfile), EndConnectorProperties.EndRotation.GetState(90));

      AddPredecessor(requiredSubProfile.Profile.StartBrick);
      if (requiredSubProfile.LengthRequirement != null)
      {
        Demand(requiredSubProfile.LengthRequirement);
      }
    }
  }
}
