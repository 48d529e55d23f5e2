/*
 * Collects SlotBlocker intervals for one girder and region. GetClashes reports pairs of blockers
 * that overlap and blockers that reach outside the girder, using ValidationTolerances.Steel at
 * both ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Girder.Templates;
using Dravarix.Base.Catalog.Vicinity;

namespace Dravarix.Base.Tools.Validation.Checks.ClashChecks;

internal class VicinitySlot
{
    private readonly IGirder _girder;
    private readonly VicinityRegion _region;
    private readonly List<SlotBlocker> _blockers = new();

    public VicinitySlot(IGirder girder, VicinityRegion region)
    {
        _girder = girder;
        _region = region;
    }

    public void Add(SlotBlocker blocker)
    {
        _blockers.Add(blocker);
    }

    public void Add(String caption, Double start, Double end)
    {
        _blockers.Add(new SlotBlocker(caption, start, end));
    }

    /// <summary>
    /// Sorts blockers by Start, then by End, and compares each with all earlier ones. An empty slot
    /// returns no issues.
    /// </summary>
    public ICollection<String> GetClashes()
    {
        ICollection<String> issues = new List<String>();

        SlotBlocker previous = null;
        SlotBlocker furthest = null;
        var earlier = new List<SlotBlocker>();
        foreach (var blocker in _blockers.OrderBy(b => b.Start).ThenBy(b => b.End))
        {
            // Only a strict overlap is reported. For example, [0,100] and [100,200] do not clash,
            // but [0,120] and [100,200] do.
            foreach (var other in earlier.Where(b => b.End > blocker.Start))
            {
                issues.Add($"{other} clashes with {blocker}");
            }

            // Only the first blocker in sorted order, the one with the lowest Start, is checked
            // against the girder start.
            if (previous == null && blocker.Start < -ValidationTolerances.Steel)
            {
                issues.Add($"{blocker} starts before start of {_girder}");
            }

            previous = blocker;
            earlier.Add(blocker);
            if (furthest == null || blocker.End > furthest.End)
            {
                furthest = blocker;
            }
        }

        // Only the blocker with the greatest End is compared with the section length plus
        // tolerance, so at most one such issue is added.
        if (furthest != null && furthest.End > _girder.Section.Length + ValidationTolerances.Steel)
        {
            issues.Add($"{furthest} ends after end of {_girder}");
        }

        return issues;
    }
}
