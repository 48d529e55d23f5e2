/*
 * Returns the registered data marked as default for an add-in profile; First throws when none is
 * marked.
 */
using System.Linq;

namespace Dravarix.Base.Catalog.Profiles
{
    public static class ProfileExtensions
    {
        public static IProfileData GetDefaultData(this AddinProfile profile)
            => AddinProfileRegistry.Instance.ProfileDatas[profile].First(p => p.IsDefault);
    }
}
