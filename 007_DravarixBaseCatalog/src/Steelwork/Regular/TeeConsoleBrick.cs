/*
 * Counterpart of the console brick for the other end of a profile. It provides the
 * required-owning-profile state, is placed before the profile's end brick, and demands the
 * profile's length requirement when present. Caption and positioning defaults match ConsoleBrick.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Base.Catalog.Steelwork.Regular
{
    public class TeeConsoleBrick : RegularSteelBrick
    {
        public TeeConsoleBrick(ConsoleSteelworkData data, IFamily family, Positioning positioning = Positioning.CenterNA, string caption = null) : base(data, family, BrickType.Lonely, positioning, idExtension: PositioningExtensions.ToExtension(positioning), caption: caption ?? data.ProfileData.Caption)
        {
            var profileData = data.ProfileData;
            // Advertises the owning-profile state, not the attached-profile state that
            // ConsoleBrick provides.
            ProvidedStates.Add(SteelPackageProperties.RequiredOwningProfile.GetState(profileData));
            // Registers the profile's end brick as a successor, so this brick comes before it.
            AddSuccessor(profileData.Profile.EndBrick);
            if (profileData.LengthRequirement != null)
            {
                Demand(profileData.LengthRequirement);
            }
        }
    }
}
