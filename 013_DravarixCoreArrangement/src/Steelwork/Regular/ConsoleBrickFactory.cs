/*
 * Creates tuples of console bricks for one profile, one brick per requested positioning, all
 * sharing the same data, profile data and family; each public method only chooses which
 * positionings are used.
 */
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;
using System.Linq;

namespace Dravarix.Core.Arrangement.Steelwork.Regular
{
    public static class ConsoleBrickFactory
    {
        /// <summary>
        /// Each positioning yields its own ConsoleBrick with no picture and an empty extension, so
        /// the bricks differ only by positioning; the tuple keeps the order of the params array,
        /// for example Top then Bottom.
        /// </summary>
        private static TypedTuple<ConsoleBrick> GetFor(IBaseData data, IProfileData profileData, IFamily family,
            params Positioning[] positionings)
        {
            return new TypedTuple<ConsoleBrick>(positionings.Select(p =>
                new ConsoleBrick(data, profileData, family, null, "", p)).ToArray());
        }

        public static TypedTuple<ConsoleBrick> GetForTop(IBaseData data, IProfileData profileData, IFamily family)
        {
            return GetFor(data, profileData, family, Positioning.Top);
        }

        /// <summary>
        /// Builds two bricks, and each one separately registers its predecessor and its demands.
        /// </summary>
        public static TypedTuple<ConsoleBrick> GetForTopBottom(IBaseData data, IProfileData profileData, IFamily family)
        {
            return GetFor(data, profileData, family, Positioning.Top, Positioning.Bottom);
        }

        public static TypedTuple<ConsoleBrick> GetForFirstSide(IBaseData data, IProfileData profileData, IFamily family)
        {
            return GetFor(data, profileData, family, Positioning.FirstSide);
        }

        public static TypedTuple<ConsoleBrick> GetForNa(IBaseData data, IProfileData profileData, IFamily family)
        {
            return GetFor(data, profileData, family, Positioning.NA);
        }

        public static TypedTuple<ConsoleBrick> GetForNb(IBaseData data, IProfileData profileData, IFamily family)
        {
            return GetFor(data, profileData, family, Positioning.NB);
        }
    }
}
