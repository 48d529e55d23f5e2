/*
 * Models a catalogue profile family: a main profile owns the configuration and line
 * classification, and each sub profile reads those through its main profile. Both kinds register
 * themselves in MainProfileRegistry and SubProfileRegistry while being constructed, so creating
 * one is enough to make it findable. A sub profile also adds itself to its main profile's list, so
 * the main profile has to exist before its sub profiles.
 */
using Dravarix.Core.Arrangement.Cache;
using Dravarix.Core.Elements.Helper;
using System.Collections.Generic;
using System.Drawing;
using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Core.Arrangement.Catalog.Profile
{
    public class MainProfile : ProfileProperty, IMainProfile
    {
        public ProfileConfiguration Config { get; }
        public PLineClassification PLines { get; }
        IMainProfile ISubProfile.MainProfile => this;
        public string Caption { get; }

        public ICachedProfile CachedProfile { get; }
        public ICachedCatSpec CachedCatSpec => CachedProfile;
        public ICatSpec CatSpec => CachedCatSpec.CatSpec;
        public string CatSpecName => CachedCatSpec.CatSpecName;

        public IEnumerable<ISubProfile> Subprofiles { get; } = new List<ISubProfile>();

        public MainProfile(ICachedProfile cachedProfile, string caption): base(caption + " main profile")
        {
            Caption = caption;
            CachedProfile = cachedProfile;

            Config = new ProfileConfiguration();
            PLines = new PLineClassification();

            // The main profile is registered as a sub profile of itself, matching
            // ISubProfile.MainProfile returning this, yet it is not added to its own Subprofiles
            // list.
            MainProfileRegistry.Instance.Register(this);
            SubProfileRegistry.Instance.Register(this);
        }

        /// <summary>
        /// Subprofiles is initialised as a List and has no setter, so this cast holds; duplicates
        /// are not filtered.
        /// </summary>
        public void RegisterSubprofile(ISubProfile subProfile)
        {
            ((IList<ISubProfile>)Subprofiles).Add(subProfile);
        }

        public System.Func<Image> GetPic { get; set; }

        public override string ToString()
        {
            return Caption;
        }
    }

    public class SubProfile : ProfileProperty, ISubProfile
    {
        public ProfileConfiguration Config => MainProfile.Config;
        public PLineClassification PLines => MainProfile.PLines;
        public IMainProfile MainProfile { get; }
        public ICachedProfile CachedProfile { get; }
        public ICachedCatSpec CachedCatSpec => CachedProfile;
        public ICatSpec CatSpec => CachedCatSpec.CatSpec;
        public string CatSpecName => CachedCatSpec.CatSpecName;

        /// <summary>
        /// The caption is built before the null checks, so a null cached profile produces the
        /// caption " sub profile" just before the exception is thrown.
        /// </summary>
        public SubProfile(ICachedProfile cachedProfile, IMainProfile mainProfile): base(cachedProfile?.CatSpecName + " sub profile")
        {
            MainProfile = mainProfile ?? throw new System.ArgumentNullException("mainProfile");
            CachedProfile = cachedProfile ?? throw new System.ArgumentNullException("cachedProfile");
 
            MainProfileRegistry.Instance.RegisterSubprofile(this);
            SubProfileRegistry.Instance.Register(this);
            mainProfile.RegisterSubprofile(this);
        }
    }

    public static class ProfileLogger
    {
        public static void LogAll()
        {
        }
    }
}
