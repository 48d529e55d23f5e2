/*
 * Splits catalog order numbers at their dashes into a cleaned base number and an integer
 * parameter, and counts how often each catalog key is processed. The static constructor seeds a
 * zero counter for every catalog key. GetFor updates these counters and collects numbers it cannot
 * split, and Report logs both afterwards, so it only reflects GetFor calls made before it.
 */
using Dravarix.Habitus.Library;
using Dravarix.Dralavik.Catalog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Dralavik.Constructor.SingleParts
{
    internal static class OrderNumberExtractor
    {
        private static readonly string[] Surfaces = { "HD", "MB", "S4H", "S5H", "PS", "C4", "SP", "G2A", "G2P", "G3", "G4", "IP" };
        private static readonly string[] Profiles = { "I", "IPE", "HEA", "HEB", "HEM" };
        private static readonly string[] SpecialStarts = { "R", "TYP_Lug", "HILTI", "FISCHER", "2", "/DRALAVIK3.0S/TYP2", "/DRALAVIK3.0F/DIN3015" };

        static OrderNumberExtractor()
        {
            UsedKeys = DralavikCatalog.Keys.ToDictionary(k => k, k => 0);
            FailedKeys = new List<string>();
        }

        private static IDictionary<string, int> UsedKeys { get; }
        private static IList<string> FailedKeys { get; }

        public static CleanedItemData GetFor(string originalNumber)
        {
            // The number must be one of the catalog keys, since the counter is read through the
            // dictionary indexer and an unknown key throws.
            UsedKeys[originalNumber] += 1;
            IList<int> indices = originalNumber.Select((b, i) => b == '-' ? i : -1).Where(i => i != -1).ToList();
            int count = indices.Count;
            // Numbers without a dash are kept whole, with -1 marking that there is no parameter.
            if (count == 0)
                return new CleanedItemData(originalNumber);

            // firstPart is the text before the first dash and secondPart the text after the last
            // dash, so with two dashes the middle segment is read separately below.
            string firstPart = originalNumber.Substring(0, indices.First());
            string secondPart = originalNumber.Substring(indices.Last() + 1);

            if (SpecialStarts.Contains(firstPart)) // Special: These parts do not have any parameter to be cleaned up
                return new CleanedItemData(originalNumber);

            if (count == 1)
            {
                if (Surfaces.Contains(secondPart) || Profiles.Contains(secondPart)) // Special: These parts do not have any parameter to be cleaned up
                    return new CleanedItemData(originalNumber);
                if (SpecialStarts.Contains(firstPart)) // Special: These parts do not have any parameter to be cleaned up
                    return new CleanedItemData(originalNumber);
                // A numeric last segment, optionally prefixed with E or L, becomes the parameter:
                // ABC-250 and ABC-E250 both give base ABC and parameter 250.
                if (int.TryParse(secondPart, out int parameter))
                    return new CleanedItemData(originalNumber, firstPart, parameter);
                if ((secondPart.StartsWith("E") || secondPart.StartsWith("L")) && int.TryParse(secondPart.Substring(1), out parameter))
                    return new CleanedItemData(originalNumber, firstPart, parameter);
            }
            if (count == 2)
            {
                var thirdPart = originalNumber.Substring(indices[0] + 1, indices[1] - indices[0] - 1);

                // With two dashes only a surface or profile suffix is accepted. The middle segment
                // is then the parameter and the suffix stays in the base, so ABC-300-HD gives
                // ABC-HD with 300.
                if (Surfaces.Contains(secondPart) || Profiles.Contains(secondPart))
                {
                    if (Surfaces.Contains(thirdPart) || Profiles.Contains(thirdPart)) // Special: These parts do not have any parameter to be cleaned up
                        return new CleanedItemData(originalNumber);
                    if (int.TryParse(thirdPart, out int parameter))
                        return new CleanedItemData(originalNumber, firstPart + "-" + secondPart, parameter);
                    else if ((thirdPart.StartsWith("E") || thirdPart.StartsWith("L")) && int.TryParse(thirdPart.Substring(1), out parameter))
                        return new CleanedItemData(originalNumber, firstPart + "-" + secondPart, parameter);
                }
            }

            // Anything else, including numbers with more than two dashes, is recorded as failed
            // and gets the base FAIL with no parameter.
            FailedKeys.Add(originalNumber);
            return new CleanedItemData(originalNumber, "FAIL", -1);
        }

        public static void Report()
        {
            int counter = 0;
            int limit = 100;

            var unusedKeys = UsedKeys.Where(kvp => kvp.Value == 0).Select(kvp => kvp.Key).OrderBy(s => s).ToList();
            Constructor.Log(Severity.Information, $"Number of unused keys: {unusedKeys.Count} parts");
            counter = 0;
            // Each list stops once the counter exceeds the limit, which lets up to 101 entries
            // through.
            foreach (string key in unusedKeys)
            {
                Constructor.Log(Severity.Information, $"Unused item: {key}");
                counter++;
                if (counter > limit)
                    break;
            }

            foreach (var kvp in UsedKeys)
                if (kvp.Value > 1)
                    Constructor.Log(Severity.Information, $"Item {kvp.Key} is multiple times used: {kvp.Value} times.");

            Constructor.Log(Severity.Information, $"Number of failed keys: {FailedKeys.Count} parts");
            counter = 0;
            foreach (string key in FailedKeys)
            {
                Constructor.Log(Severity.Information, $"Failed key: {key}");
                counter++;
                if (counter > limit)
                    return;
            }
        }
    }
}
