/*
 * Holds the profile list shared by profile combo boxes and picks a default. The default is the
 * first preferred profile present in the list, else the first available one, else null with an
 * error logged.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Arrangement.UserInterface
{
    public static class ProfileListContent
    {
        public static AddinProfile[] AvailableProfiles { get; private set; } = new AddinProfile[0];
        public static AddinProfile DefaultProfile { get; private set; }

        public static void Initialize(ICollection<AddinProfile> availableProfiles, params AddinProfile[] preferredDefaultProfiles)
        {
            // ToArray copies the collection, so later changes to it are not reflected here.
            AvailableProfiles = availableProfiles.ToArray();

            foreach (var preferredDefaultProfile in preferredDefaultProfiles)
                if (AvailableProfiles.Contains(preferredDefaultProfile))
                {
                    DefaultProfile = preferredDefaultProfile;
                    // Returning here skips the fallback and its error log.
                    return;
                }

            // Null only when availableProfiles is empty.
            DefaultProfile = availableProfiles.FirstOrDefault();

            if (DefaultProfile == null)
                DravarixLog.Error("No Default Profile available. " + App.Addin.Name + " might not work properly.");
        }
    }
}
