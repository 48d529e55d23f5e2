/*
 * Serves as the entry point for profile lookups by section or catalogue spec. Add-in profiles are
 * looked up by the spec's full name, and a null section or spec becomes a null name. Host
 * catalogue profiles come from the shared registry, which may create and store them on the way.
 * The Try methods wrap the OrNull lookups and report whether anything was found.
 */
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Arrangement.Catalog.Profile
{
    public static class ProfileProvider
    {
        public static bool ContainsProfileOf(ISectionLike section)
        {
            return AddinProfileProvider.ContainsProfileOf(section?.CatSpec?.FullName);
        }

        public static IProfile GetAddinProfileOrNull(ICatSpec catSpec)
        {
            return AddinProfileProvider.GetProfileOrNull(catSpec?.FullName);
        }

        public static AddinProfile GetAddinProfileOrNull(ISectionLike section)
        {
            return AddinProfileProvider.GetProfileOrNull(section?.CatSpec?.FullName);
        }

        public static IProfileData GetAddinProfileDataOrNull(ISectionLike section)
        {
            return AddinProfileProvider.GetProfileDataOrNull(section?.CatSpec?.FullName);
        }

        private static IAvevaProfile GetAvevaProfileOrNull(ISectionLike section)
        {
            return AvevaProfileRegistry.Instance.AddAndGetOrNull(section);
        }

        /// <summary>
        /// Add-in profiles take precedence. The registry is consulted, and possibly filled, only
        /// when the add-in lookup returns null, so through this path a spec known to the add-in
        /// never gets a registry entry.
        /// </summary>
        public static IProfile GetProfileOrNull(ISectionLike section)
        {
            return (IProfile)GetAddinProfileOrNull(section) ?? GetAvevaProfileOrNull(section);
        }

        public static bool TryGetAddinProfile(ISectionLike section, out AddinProfile ret)
        {
            ret = GetAddinProfileOrNull(section);
            return (ret != null);
        }

        public static bool TryAddinProfileData(ISectionLike section, out IProfileData ret)
        {
            ret = GetAddinProfileDataOrNull(section);
            return (ret != null);
        }

        /// <summary>
        /// Calling this can add the profile to the shared registry as a side effect.
        /// </summary>
        public static bool TryGetAvevaProfile(ISectionLike section, out IAvevaProfile ret)
        {
            ret = GetAvevaProfileOrNull(section);
            return (ret != null);
        }

        public static bool TryGetProfile(ISectionLike section, out IProfile ret)
        {
            ret = GetProfileOrNull(section);
            return (ret != null);
        }
    }
}
