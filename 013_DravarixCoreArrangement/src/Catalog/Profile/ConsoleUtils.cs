/*
 * Chooses a standard console length for a section from its add-in profile data.
 * TryGetConsoleLengths reads the allowed lengths, and whether they include the plate, only when
 * the data marks the profile as a console. TryGetAimLengthOrZero then measures either the full
 * section length or its cut length and picks a fitting entry from those lengths.
 */
using System.Linq;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Arrangement.Catalog.Profile
{
    public static class ConsoleUtils
    {
        public static bool TryGetConsoleLengths(ISectionLike section,
            out double[] availableLengthsOrNull, out bool includesPlate)
        {
            includesPlate = false;

            if (ProfileProvider.TryAddinProfileData(section, out var data) && data.IsConsole)
            {
                availableLengthsOrNull = data.AvailableLengths.ToArray();
            }
            else
            {
                availableLengthsOrNull = null;
            }

            // If the lookup failed, data is null and includesPlate stays false; otherwise the flag
            // is read even when the profile is not a console.
            includesPlate = data?.LengthIncludesPlate ?? false;

            return (availableLengthsOrNull != null);
        }

        public static bool TryGetAimLengthOrZero(ISectionLike section, out double aimLength, out bool includesPlate)
        {
            aimLength = 0.0;

            if (!TryGetConsoleLengths(section, out var availableLengths, out includesPlate) ||
                availableLengths == null)
            {
                return false;
            }

            var currentLength = includesPlate ? section.Length : section.FastTrueCutLength();

            // The first listed length at least as long as the current one wins, for example
            // lengths {300, 400, 500} with 350 give 400. With 600, FirstOrDefault gives 0, which
            // is below 600, so the last entry 500 is used. An empty array gives 0 and false.
            aimLength = availableLengths.FirstOrDefault(l => l >= currentLength);

            if (aimLength < currentLength)
            {
                aimLength = availableLengths.LastOrDefault();
            }

            return (aimLength > 0.0);
        }
    }
}
