/*
 * Looks up profiles for section elements by their blueprint catalog id, preferring a registered
 * addin profile and falling back to a norm profile. Two string registries hold addin profiles and
 * their profile data. Registering a profile data also indexes its profile under the data's catalog
 * id, so a catalog id lookup in AddinProfileRegistry resolves to the addin profile.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.Registration;
using System;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Profiles
{
    public static class ProfileProvider
    {
        /// <summary>
        /// Null-conditional access passes a null id on when the section or its blueprint is null,
        /// and the registry decides the result.
        /// </summary>
        public static bool ContainsProfileOf(IAddinSectionElement section) => AddinProfileProvider.ContainsProfileOf(section?.Blueprint?.CatalogId);
        public static AddinProfile GetAddinProfileOrNull(this IAddinSectionElement section) => AddinProfileProvider.GetProfileOrNull(section?.Blueprint?.CatalogId);
        public static IProfileData GetAddinProfileDataOrNull(IAddinSectionElement section) => AddinProfileProvider.GetProfileDataOrNull(section?.Blueprint?.CatalogId);
        private static INormProfile GetNormProfileOrNull(IAddinSectionElement section)
        {
            INormProfile ret = NormProfileRegistry.Instance.AddAndGetOrNull(section);
            // Norm profiles flagged as unsupported are treated as not found.
            if (ret is NormProfile normProfile && normProfile.NormProfileType.IsPartlyIn(NormProfileType.Unsupported)) return null;
            return ret;
        }
        public static IProfile GetProfileOrNull(IAddinSectionElement section)
        {
            IProfile ret = GetAddinProfileOrNull(section);
            // The norm registry is consulted only when no addin profile is found.
            ret ??= GetNormProfileOrNull(section);
            return ret;
        }
        public static bool TryGetAddinProfile(IAddinSectionElement section, out AddinProfile ret)
        {
            ret = GetAddinProfileOrNull(section);
            return ret != null;
        }
        public static bool TryAddinProfileData(IAddinSectionElement section, out IProfileData ret)
        {
            ret = GetAddinProfileDataOrNull(section);
            return ret != null;
        }
        public static bool TryGetNormProfile(IAddinSectionElement section, out INormProfile ret)
        {
            ret = GetNormProfileOrNull(section);
            return ret != null;
        }
        public static bool TryGetProfile(IAddinSectionElement section, out IProfile ret)
        {
            ret = GetProfileOrNull(section);
            return ret != null;
        }
    }

    public static class AddinProfileProvider
    {
        public static bool ContainsProfileOf(string dravarixId) => AddinProfileRegistry.Instance.Contains(dravarixId);
        /// <summary>
        /// Profile data is looked up by catalog id in its own registry. The profile lookup uses
        /// AddinProfileRegistry, which also knows catalog ids through RegisterProfileData.
        /// </summary>
        public static IProfileData GetProfileDataOrNull(string dravarixId) => AddinProfileDataRegistry.Instance.GetOrNull(dravarixId);
        public static AddinProfile GetProfileOrNull(string dravarixId) => AddinProfileRegistry.Instance.GetOrNull(dravarixId);
    }
    /// <summary>
    /// Registers DravarixProfiles, meaning those that know their 
    /// geometrical attributes and their IDemands and IProviders
    /// </summary>
    public class AddinProfileRegistry : StringRegistry<AddinProfile>
    {
        public static AddinProfileRegistry Instance { get; } = new AddinProfileRegistry();
        /// <summary>
        /// Maps each registered addin profile to the profile data registered for it.
        /// </summary>
        public IDictionary<AddinProfile, ICollection<IProfileData>> ProfileDatas { get; }
        private AddinProfileRegistry()
        {
            ProfileDatas = new Dictionary<AddinProfile, ICollection<IProfileData>>();
        }

        public override void Register(AddinProfile profile)
        {
            base.Register(profile);
            // Each registered profile starts with an empty data list, which RegisterProfileData
            // appends to.
            ProfileDatas[profile] = new List<IProfileData>();
        }
        protected override string GetIndex(AddinProfile item) => item.DravarixId;
        internal void RegisterProfileData(IProfileData profileData)
        {
            // The profile must already be registered, because the next line reads the list through
            // the dictionary indexer, which throws for an unknown profile.
            RegisterByIndex(profileData.Blueprint.CatalogId, profileData.Profile);
            ProfileDatas[profileData.Profile].Add(profileData);
        }
    }
    /// <summary>
    /// Registers ProfileData, meaning basically the identities of (manufractered indtances
    /// of) DravarixProifles and their IDemands and IProviders
    /// </summary>
    public class AddinProfileDataRegistry : StringRegistry<IProfileData>
    {
        private AddinProfileDataRegistry() { }
        protected override string GetIndex(IProfileData item) => item.Blueprint.CatalogId;
        public override void Register(IProfileData item)
        {
            // Registering data also feeds AddinProfileRegistry, so an addin profile must be
            // registered before its profile data.
            base.Register(item);
            AddinProfileRegistry.Instance.RegisterProfileData(item);
        }
        /// <summary>
        /// Instance is created during static initialization and is the only instance, since the
        /// constructor is private.
        /// </summary>
        public static AddinProfileDataRegistry Instance { get; } = new AddinProfileDataRegistry();
    }
}
