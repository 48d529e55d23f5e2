/*
 * Splits catalog order numbers into a base name and an integer size so that sizes of one shape can
 * be grouped, counting how often each catalog key is requested. GetFor returns plain data for
 * numbers without a size part, sized data when a size is found, and a "FAIL" entry with -1
 * otherwise, which it also records. Report logs unused, repeated and failed keys from that shared
 * static state, which is never reset.
 */
using Dravarix.Habitus.Model.Catalogs;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Dralavik.Constructor.SingleParts;

using Catalog = Dravarix.Dralavik.Catalog.DralavikCatalog;

internal static class OrderNumberExtractor
{
    private static readonly string[] Surfaces = new string[]
    {
        "HD", "MB", "S4H", "S5H", "PS", "C4", "SP", "G2A", "G2P", "G3", "G4", "IP"
    };

    private static readonly string[] Profiles = new string[]
    {
        "I", "IPE", "HEA", "HEB", "HEM"
    };

    private static readonly string[] SpecialStarts = new string[]
    {
        "R", "TYP_Lug", "HILTI", "FISCHER", "2", "/DRALAVIK3.0S/TYP2", "/DRALAVIK3.0F/DIN3015"
    };

    /// <summary>
    /// Filled from the catalog keys when the class is first used; every count starts at 0.
    /// </summary>
    private static IDictionary<string, int> UsedKeys { get; } =
        Catalog.Keys.ToDictionary(k => k, k => 0);

    private static IList<string> FailedKeys { get; } = new List<string>();

    public static CleanedItemData GetFor(string originalNumber)
    {
        // Throws KeyNotFoundException unless originalNumber is one of the catalog keys.
        UsedKeys[originalNumber]++;
        // Collects the index of every dash, in order.
        var dashes = originalNumber
            .Select((b, i) => b == '-' ? i : -1)
            .Where(i => i != -1)
            .ToList();
        int dashCount = dashes.Count;
        if (dashCount == 0)
        {
            return new CleanedItemData(originalNumber);
        }
        var start = originalNumber[..dashes.First()];
        if (SpecialStarts.Contains(start))
        {
            return new CleanedItemData(originalNumber);
        }
        var end = originalNumber[(dashes.Last() + 1)..];
        if (dashCount == 1)
        {
            if (Surfaces.Contains(end) || Profiles.Contains(end))
            {
                return new CleanedItemData(originalNumber);
            }
            if (SpecialStarts.Contains(start))
            {
                return new CleanedItemData(originalNumber);
            }
            // "AB-40" gives base "AB" and size 40; "AB-E40" and "AB-L40" give the same.
            if (int.TryParse(end, out var integer))
            {
                return new CleanedItemData(originalNumber, start, integer);
            }
            else if ((end.StartsWith("E") || end.StartsWith("L")) && int.TryParse(end.Substring(1), out integer))
            {
                return new CleanedItemData(originalNumber, start, integer);
            }
        } else if (dashCount == 2)
        {
            var mid = originalNumber.Substring(dashes[0] + 1, dashes[1] - dashes[0] - 1);
            // With two dashes the size sits in the middle and the surface or profile suffix stays
            // in the base: "AB-25-HD" gives base "AB-HD" and size 25.
            if (Surfaces.Contains(end) || Profiles.Contains(end))
            {
                if (Surfaces.Contains(mid) || Profiles.Contains(mid))
                {
                    return new CleanedItemData(originalNumber);
                } else if (int.TryParse(mid, out var integer))
                {
                    return new CleanedItemData(originalNumber, start + "-" + end, integer);
                }
                else if ((mid.StartsWith("E") || mid.StartsWith("L")) && int.TryParse(mid.Substring(1), out integer))
                {
                    return new CleanedItemData(originalNumber, start + "-" + end, integer);
                }
            }
        }
        // Reached for three or more dashes and for any layout not matched above.
        FailedKeys.Add(originalNumber);
        return new CleanedItemData(originalNumber, "FAIL", -1);
    }

    public static void Report()
    {
        int n = 0;
        int max = 100;
        var itemsNotUsed = UsedKeys.Where(kvp => kvp.Value == 0).Select(kvp => kvp.Key).OrderBy(s => s).ToList();
        Constructor.Log(Severity.Information, $"Number of unused keys: {itemsNotUsed.Count} parts");
        n = 0;
        // The counter is checked after logging, so at most 101 names are listed.
        foreach (var key in itemsNotUsed)
        {
            Constructor.Log(Severity.Information, "Unused item: " + key);
            n++;
            if (n > max)
            {
                break;
            }
        }
        // Keys requested more than once are all logged, with no limit.
        foreach (var kvp in UsedKeys)
        {
            if (kvp.Value > 1)
            {
                Constructor.Log(Severity.Information, $"Item {kvp.Key} is multiple times used: {kvp.Value} times.");
            }
        }
        Constructor.Log(Severity.Information, $"Number of failed keys: {FailedKeys.Count} parts");
        n = 0;
        foreach (var key in FailedKeys)
        {
            Constructor.Log(Severity.Information, "Failed key: " + key);
            n++;
            if (n > max)
            {
                break;
            }
        }
    }
}
