/*
 * Holds the profiles offered for selection and the default among them, both replaced on each
 * Initialize call. A profile is allowed when any of its registered data has an allowed id.
 */
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Settings;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.UserInterface
{
    public static class ProfileListContent
    {
        public static AddinProfile[] AllowedProfiles { get; private set; } = new AddinProfile[0];

        public static AddinProfile DefaultProfile { get; private set; }

        public static void Initialize(ICollection<AddinProfile> availableProfiles, params AddinProfile[] preferredDefaultProfiles)
        {
            IList<AddinProfile> allowedProfiles = new List<AddinProfile>();
            foreach (var profile in availableProfiles)
            {
                foreach (var profileData in AddinProfileRegistry.Instance.ProfileDatas[profile])
                {
                    if (BaseDataSetting.IsDravarixIdAllowed(profileData.DravarixId, true))
                    {
                        allowedProfiles.Add(profile);
                        // Stops at the first allowed id, so a profile is added once however many
                        // of its data qualify.
                        break;
                    }
                }
            }

            AllowedProfiles = allowedProfiles.ToArray();

            // The first allowed preferred profile wins, else the first allowed, else null. With
            // allowed [C, A], preferred [B, A] gives A, and preferred [D] gives C.
            foreach (var profile in preferredDefaultProfiles)
            {
                if (AllowedProfiles.Contains(profile))
                {
                    DefaultProfile = profile;
                    return;
                }
            }

            DefaultProfile = AllowedProfiles.FirstOrDefault();
        }
    }
}
