/*
 * Looks up the catalogue console lengths for a section and chooses the stock length that the
 * section's current length should move to.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements;
using System.Linq;

namespace Dravarix.Base.Catalog.Profiles
{
    public static class ConsoleUtils
    {
        /// <summary>
        /// Succeeds only for a section whose add-in profile data is flagged as a console;
        /// includesPlate is still read from non-console data that was found.
        /// </summary>
        public static bool TryGetConsoleLengths(IAddinSectionElement section, out double[] availableLengthsOrNull, out bool includesPlate)
        {
            if (ProfileProvider.TryAddinProfileData(section, out IProfileData profileData) && profileData.IsConsole)
            { availableLengthsOrNull = profileData.AvailableLengths.ToArray(); }
            else { availableLengthsOrNull = null; }

            includesPlate = profileData?.LengthIncludesPlate ?? false;
            return availableLengthsOrNull != null;
        }

        /// <summary>
        /// Compares the section's length when the catalogue lengths include the plate, and its cut
        /// length otherwise.
        /// </summary>
        public static bool TryGetAimLengthOrZero(IAddinSectionElement section, out double aimLength, out bool includesPlate)
        {
            aimLength = 0;
            if (!TryGetConsoleLengths(section, out double[] availableLengths, out includesPlate)
                || availableLengths == null) { return false; }
            
            double currentLength = includesPlate ?
                                   section.Length :
                                   section.GetCutLength();

            // Picks the first listed length that is not shorter than the current one, e.g. lengths
            // 300, 500 and 800 with a current length of 450 give 500. With a current length of 900
            // none qualifies, so FirstOrDefault yields 0 and the last length, 800, is used. An
            // empty list leaves 0 and the method returns false.
            aimLength = availableLengths.FirstOrDefault(l => l >= currentLength);
            if (aimLength < currentLength)
            { aimLength = availableLengths.LastOrDefault(); }
            
            return aimLength > 0;
        }
    }
}
