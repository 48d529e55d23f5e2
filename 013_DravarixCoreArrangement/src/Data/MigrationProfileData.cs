using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Core.Arrangement.Data
{
    /// <summary>
    /// Use this to mark old steelwork <see cref="IProfileData"/> being used in migration of steelwork profiles.
    /// Type casting check should recognize remaining profiles from older naming conventions.
    /// </summary>
    public class MigrationProfileData : OldProfileData
    {
        /// <summary>
        /// The "Legacy" prefix on the Dravarix id keeps migrated profiles apart from the current
        /// profile of the same id. All three flags are false and no lengths are given.
        /// </summary>
        public MigrationProfileData(string catSpecName, IProfileData profileData)
            : base("Legacy" + profileData.DravarixId, catSpecName, profileData.Profile, false, false, false)
        {
        }
    }
}
