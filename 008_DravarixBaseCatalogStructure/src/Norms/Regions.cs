/*
 * Global registry of regions keyed by DravarixId, which NormData's static constructor fills and
 * other code enumerates through All.
 */
using Dravarix.Base.Utils.App;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Structure.Norms;

/// <summary>
/// Norms are grouped by region.
/// </summary>
public static class Regions
{
    private static IDictionary<string, Region> AllDict { get; }

    public static IEnumerable<Region> All => AllDict.Values;

    static Regions()
    {
        AllDict = new Dictionary<string, Region>();
    }

    public static Region Add(string dravarixId, string caption)
    {
        // A repeated id logs an error but still replaces the earlier region, so norms attached to
        // the old Region object no longer appear through All.
        if (AllDict.ContainsKey(dravarixId))
        {
            DravarixLog.Error("Region " + dravarixId + " (" + caption + ") already exists with caption " + AllDict[dravarixId].Caption + ". It will be overwritten.");
        }

        var r = new Region(dravarixId, caption);
        AllDict[dravarixId] = r;
        return r;
    }

    public static Region? GetOrNull(string dravarixId)
    {
        if (AllDict.TryGetValue(dravarixId, out var region))
        {
            return region;
        }
        DravarixLog.Warning($"Cannot find region " + dravarixId);
        return null;
    }
}
