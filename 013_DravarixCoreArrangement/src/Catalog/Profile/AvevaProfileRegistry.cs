/*
 * Keeps one shared registry of host catalogue profiles, keyed by database number and catalogue
 * spec name, so each spec is built once. AddAndGetOrNull derives the key and returns a stored
 * entry when there is one. Otherwise it resolves a profile type from the generic type, PLines and
 * database number, builds the profile through that type and stores it.
 */
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.UserInterface;

namespace Dravarix.Core.Arrangement.Catalog.Profile
{
    internal class AvevaProfileRegistry : StringRegistry<IAvevaProfile>
    {
        internal static AvevaProfileRegistry Instance { get; } = new AvevaProfileRegistry();

        private AvevaProfileRegistry()
        {
        }

        protected override string GetIndex(IAvevaProfile item)
        {
            return item.DravarixId;
        }

        public IAvevaProfile AddAndGetOrNull(ISectionLike section)
        {
            var catSpec = section?.CatSpec;
            if (catSpec == null)
                return null;

            var databaseNumber = catSpec.DatabaseNumber;
            var catSpecName = catSpec.FullName;

            // For example, database 12 and name "HEA200" give the key "12:HEA200"; an empty or
            // null name gives a null key.
            var dravarixId = GenerateDravarixId(databaseNumber, catSpecName);

            if (TryGet(dravarixId, out var result))
                return result;

            // The spec's generic type is preferred; the section's own GenericType is used only
            // when the spec has none.
            var genericTypeString = section.CatSpec.GenericTypeOrEmpty;
            if (string.IsNullOrEmpty(genericTypeString))
            {
                genericTypeString = section.GenericType;
            }
            var plineString = section.PLines;

            var avevaType = AvevaProfileTypes.GetOrNull(genericTypeString, plineString, databaseNumber);

            // Unsupported types are reported, yet the same type is still asked to build a profile
            // below.
            if (avevaType?.ProfileType == ProfileType.Unsupported)
            {
                CatalogNotifications.NotifyAboutUnsupportedProfile(section);
            }

            var newProfile = avevaType?.GetAvevaProfileOrNullFor(
                dravarixId, catSpecName, catSpec, section.Width, section.Depth, section.FlangeThickness);

            // Results are stored only when a generic type string is known, and a null result is
            // stored as well, so later calls return it without rebuilding.
            if(!string.IsNullOrEmpty(genericTypeString))
                Dictionary[dravarixId] = newProfile;

            return newProfile;
        }

        private string GenerateDravarixId(int databaseNumber, string catSpecName)
        {
            if (string.IsNullOrEmpty(catSpecName))
            {
                return null;
            }

            return $"{databaseNumber}:{catSpecName}";
        }
    }
}
