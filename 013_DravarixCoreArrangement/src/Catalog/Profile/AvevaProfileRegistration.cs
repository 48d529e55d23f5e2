/*
 * Turns a catalogue section into a norm profile and caches it, and serves as the
 * CatalogConfiguration.AddAndGetProfileOrNull hook. The cache key joins the database number and
 * the spec name, and a cached profile is returned straight away. Otherwise a profile type is
 * picked by GTYPE, by the P-Lines present and by database acceptance. Failures are logged and
 * shown in a warning box, and the profile is built from the chosen type or from
 * AvevaProfileTypes.Unsupported.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Core.Arrangement.Catalog;
using Dravarix.Core.Elements.Helper;
using System;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Utils.App;

namespace Dravarix.Core.Arrangement.Catalog.Profile
{
    static class AvevaProfileRegistration
    {
        #region Implementation

        internal static INormProfile AddAndGetOrNull(IAddinSectionElement section)
        {
            // The cast throws InvalidCastException for a section that is not an ISectionLike. The
            // ?. only covers a null section.
            ISectionLike sectionLike = (ISectionLike) section;
            ICatSpec catSpec = sectionLike?.CatSpec;
            if (catSpec == null)
                return null;

            int dbNum = catSpec.DatabaseNumber;
            string catSpecName = catSpec.Name;
            // For example, database 7 and spec "HEA100" give "7:HEA100", while an empty spec name
            // gives null.
            string dravarixId = GenerateDravarixId(dbNum, catSpecName);
            INormProfile foundProfile;
            // A cache hit skips all checks below, including the warning box.
            if (NormProfileRegistry.Instance.TryGet(dravarixId, out foundProfile))
                return foundProfile;

            // GType is either defined on CatSpec or on ProfileSegment
            string gType = sectionLike.CatSpec.GenericTypeOrEmpty;
            // An empty GTYPE on the spec falls back to the section's own GenericType.
            if (string.IsNullOrEmpty(gType))
                gType = sectionLike.GenericType;

            IPLines pLines = section.PLines;
            // This stays Unsupported unless a candidate passes both the P-Line check and the
            // database check.
            IAvevaProfileType avevaProfileType = AvevaProfileTypes.Unsupported;
            var avevaTypes = AvevaProfileTypes.GetAvevaProfileTypeCandidates(gType);
            string userMessage = null;
            // Null candidates mean the GTYPE is not known at all.
            if (avevaTypes == null)
            { 
                userMessage = "Unsupported GTYPE »" + gType + "«";  
            }
            else
            {
                // A candidate matches when all its P-Lines exist on the section, and extra P-Lines
                // on the section do not matter.
                var candidatesByType = avevaTypes.Where(c => pLines.ContainsAll(c.AllPLineNames)).ToList();
                if (candidatesByType.Count == 0)
                {
                    // The message lists the P-Lines of the first candidate only, even when several
                    // exist.
                    userMessage = "For GTYPE »" + gType + "« the following P-Lines are expected:" + "\n" +
                                  string.Join(", ", avevaTypes.First().AllPLineNames.ToArray());
                }
                else
                {
                    // Determine AvevaProfileType based on P-Lines and set the cached value to it
                    var candidatesByTypeAndDb = candidatesByType.FirstOrDefault(c => c.Accepts(dbNum));
                    // The first P-Line match that accepts the database wins, so candidate order
                    // decides between types that match equally.
                    if (candidatesByTypeAndDb != null)
                        avevaProfileType = candidatesByTypeAndDb;
                    else
                        userMessage = $"For GTYPE »{gType}«, no profiles of database {dbNum} are accepted.";
                }
            }

            // Print diagnostics if the profile is unsupported
            if (!string.IsNullOrEmpty(userMessage))
            {
                userMessage = $"Cannot process {section} with {catSpec} of database {dbNum} ({catSpec.DatabaseFile}):" +
                              "\n\n" +
                              userMessage + "\n\n" +
                              "Please contact your addin provider.";
                // The log entry replaces line breaks with spaces, while the box keeps them.
                DravarixLog.Error(userMessage.Replace("\n", " "));
                // The warning box is modal and blocks until the user dismisses it.
                MessageBox.Show(userMessage, "Unsupported Profile", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            INormProfile normProfile = avevaProfileType?.GetAvevaProfileOrNullFor(dravarixId, catSpecName,
                section.Width, section.Depth, section.FlangeThickness, section.WebThickness);
            // Register section and PLines for later use when creating the P-Lines classification
            // but only alllow those profiles with an accepted GTYPE for caching
            if (!string.IsNullOrEmpty(gType))
                NormProfileRegistry.Instance.Register(normProfile);
            return normProfile;
        }

        private static string GenerateDravarixId(int databaseNumber, string catSpecName)
        {
            if (string.IsNullOrEmpty(catSpecName)) return null;

            return $"{databaseNumber}:{catSpecName}";
        }

        #endregion
    }
}
