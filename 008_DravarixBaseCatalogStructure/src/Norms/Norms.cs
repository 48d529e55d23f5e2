/*
 * Creates typed norms for a region and indexes every norm made through these helpers by its
 * DravarixId. Each Add…Norm extension builds the norm, whose base constructor appends it to the
 * region's Norms list, and then files it here, so the norm can be reached both from its region and
 * by id. Several norms may share one id, such as the same norm id in two regions, so each id maps
 * to a list rather than to a single norm.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Structure.Profiles;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Structure.Norms;

/// <summary>
/// List of all norms, ...
/// </summary>
public static class Norms
{
    static void Add(Norm norm)
    {
        // The first norm with a given id creates the list, and later norms with that id are
        // appended, so none replaces another.
        if (!All.TryGetValue(norm.DravarixId, out var list))
        {
            list = new List<Norm>();
            All[norm.DravarixId] = list;
        }

        list.Add(norm);
    }

    internal static WallNorm AddWallNorm(this Region region, string normId, string? caption = null)
    {
        WallNorm wallNorm = new(region, normId, caption);
        Add(wallNorm);
        return wallNorm;
    }

    internal static BeamNorm AddBeamNorm(this Region region, string normId, string? caption = null)
    {
        BeamNorm beamNorm = new(region, normId, caption);
        Add(beamNorm);
        return beamNorm;
    }

    internal static AngleNorm AddAngleNorm(this Region region, string normId, string? caption = null)
    {
        AngleNorm angleNorm = new(region, normId, caption);
        Add(angleNorm);
        return angleNorm;
    }

    internal static ChannelNorm AddChannelNorm(this Region region, string normId, string? caption = null)
    {
        ChannelNorm channelNorm = new(region, normId, caption);
        Add(channelNorm);
        return channelNorm;
    }

    internal static TeeNorm AddTeeNorm(this Region region, string normId, string? caption = null)
    {
        TeeNorm teeNorm = new(region, normId, caption);
        Add(teeNorm);
        return teeNorm;
    }

    internal static BoxNorm AddBoxNorm(this Region region, string normId, string? caption = null)
    {
        BoxNorm boxNorm = new(region, normId, caption);
        Add(boxNorm);
        return boxNorm;
    }

    /// <summary>
    /// Get a norm by its DravarixId
    /// </summary>
    public static IList<Norm>? GetOrNull(string normId)
    {
        // Returns the stored list itself, with every norm registered under normId; an unknown id
        // logs a warning and gives null.
        if (All.TryGetValue(normId, out var norm))
        {
            return norm;
        }
        DravarixLog.Warning($"Cannot find norm " + normId);
        return null;
    }

    private static readonly IDictionary<string, IList<Norm>> All = new Dictionary<string, IList<Norm>>();
}
