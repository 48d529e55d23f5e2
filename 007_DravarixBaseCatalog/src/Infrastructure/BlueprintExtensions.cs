/*
 * Gets a profile's default blueprint from the blueprint of its default data.
 */
using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Base.Catalog.Infrastructure
{
    public static class BlueprintExtensions
    {
        public static IBlueprint GetDefaultBlueprint(this AddinProfile profile)
        {
            return profile.GetDefaultData().Blueprint;
        }
    }
}
