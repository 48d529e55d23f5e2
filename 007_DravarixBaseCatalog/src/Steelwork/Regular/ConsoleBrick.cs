/*
 * Builds console bricks for a steelwork catalog. A static factory turns each requested positioning
 * into one ConsoleBrick and wraps them, in the given order, in a TypedTuple. Each ConsoleBrick is
 * a Lonely regular steel brick whose id extension comes from its positioning and whose caption
 * falls back to the profile data's caption. It provides the required-attached-profile state for
 * its profile, is placed after the profile's start brick, and demands the profile's length
 * requirement when there is one.
 */
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Steelwork.Regular
{
    public static class ConsoleBrickFactory
    {
        /// <summary>
        /// Creates one brick per positioning, keeping the order of the params array; with no
        /// positionings the tuple is empty.
        /// </summary>
        private static TypedTuple<ConsoleBrick> GetFor(ConsoleSteelworkData data, IFamily family, params Positioning[] positionings)
        {
            return new TypedTuple<ConsoleBrick>(positionings.Select(p => new ConsoleBrick(data, family, p)).ToArray());
        }
        /// <summary>
        /// The public GetFor* methods differ only in the positionings passed; GetForTopBottom
        /// yields two bricks, top first, then bottom.
        /// </summary>
        public static TypedTuple<ConsoleBrick> GetForTop(ConsoleSteelworkData data, IFamily family)
        {
            return GetFor(data, family, Positioning.CenterTop);
        }
        public static TypedTuple<ConsoleBrick> GetForTopBottom(ConsoleSteelworkData data, IFamily family)
        {
            return GetFor(data, family, Positioning.CenterTop, Positioning.CenterBottom);
        }
        public static TypedTuple<ConsoleBrick> GetForFirstSide(ConsoleSteelworkData data, IFamily family)
        {
            return GetFor(data, family, Positioning.CenterFirstSide);
        }
        public static TypedTuple<ConsoleBrick> GetForNa(ConsoleSteelworkData data, IFamily family)
        {
            return GetFor(data, family, Positioning.CenterNA);
        }
        public static TypedTuple<ConsoleBrick> GetForNb(ConsoleSteelworkData data, IFamily family)
        {
            return GetFor(data, family, Positioning.CenterNB);
        }
        public static TypedTuple<ConsoleBrick> GetForNc(ConsoleSteelworkData data, IFamily family)
        {
            return GetFor(data, family, Positioning.CenterNC);
        }
        public static TypedTuple<ConsoleBrick> GetForNd(ConsoleSteelworkData data, IFamily family)
        {
            return GetFor(data, family, Positioning.CenterND);
        }
    }
    public class ConsoleBrick : RegularSteelBrick
    {
        /// <summary>
        /// Positioning defaults to CenterNA; an explicit caption wins over data.ProfileData.Caption
        /// through the ?? fallback.
        /// </summary>
        public ConsoleBrick(ConsoleSteelworkData data, IFamily family, Positioning positioning = Positioning.CenterNA, string caption = null) : base(data, family, BrickType.Lonely, positioning, idExtension: PositioningExtensions.ToExtension(positioning), caption: caption ?? data.ProfileData.Caption)
        {
            var profileData = data.ProfileData;
            // Advertises the required-attached-profile state computed from this profile data.
            ProvidedStates.Add(SteelPackageProperties.RequiredAttachedProfile.GetState(profileData));
            // Registers the profile's start brick as this brick's predecessor.
            AddPredecessor(profileData.Profile.StartBrick);
            // A null length requirement means no length demand is added.
            if (profileData.LengthRequirement != null)
            {
                Demand(profileData.LengthRequirement);
            }
        }
    }
}
