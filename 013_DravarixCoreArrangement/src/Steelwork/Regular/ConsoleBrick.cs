/*
 * Builds a shell brick on the side sub-position that depends on a required sub-profile: it offers
 * that profile as a provided state, must follow the profile's start brick, and demands the
 * profile's length requirement only when one exists.
 */
using System;
using System.Drawing;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Core.Arrangement.Steelwork.Regular
{
    public class ConsoleBrick : RegularSteelBrick
    {
        public ConsoleBrick(IBaseData data, IProfileData requiredSubProfile, IFamily family,
            Func<Image> getPic = null, string idExtension = "", Positioning positioning = Positioning.NA)
            : base(data, family, BrickType.Shell, positioning, SubPositioning.Side,
                positioning.ToExtension(idExtension), null, getPic)
        {
            ProvidedStates.Add(SteelPackageProperties.RequiredAttachedProfile.GetState(requiredSubProfile));
            AddPredecessor(requiredSubProfile.Profile.StartBrick);

            if (requiredSubProfile.LengthRequirementOrNull != null)
                Demand(requiredSubProfile.LengthRequirementOrNull);
        }
    }
}
