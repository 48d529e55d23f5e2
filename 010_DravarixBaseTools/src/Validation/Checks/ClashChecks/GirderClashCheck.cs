/*
 * Checks one candidate girder for clashes with the other girders in Synchronizables and returns a
 * pass or fail result. Each other girder is paired with the candidate's clash box into a
 * two-member group. The groups are then regrouped along the candidate box's X, Y and Z axes in
 * turn. The groups left at the end become the fail message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Vicinity;
using Dravarix.Base.Geometry;
using Dravarix.Base.Geometry.VolumeBox;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Tools.Validation.Checks.ClashChecks;

/// <summary>
/// Check for clashes between a girder and its surroundings.
/// </summary>
public class GirderClashCheck : GirderBasedMultiCheck
{
    #region IMultiCheck implementation

    /// <inheritdoc/>
    public override string Caption => @"Clash of sections check";

    #endregion

    #region ICheck implementation

    /// <inheritdoc/>
    public override IResult RunCheck()
    {
        // A single OccupiedSpace instance for the candidate is shared by every group built below.
        var candidateBox = Candidate.GetClashCheckBox();
        var candidateOccupiedSpace = new OccupiedSpace(Candidate, candidateBox);

        var subjectsBoxes = new List<IList<OccupiedSpace>>();
        foreach (var other in Synchronizables.OfType<IGirder>())
        {
            // Skips the candidate itself so that it is never paired with its own box.
            if (Candidate.Equals(other))
                continue;

            // create a group containing the candidate and one of the synchronizables
            subjectsBoxes.Add(new List<OccupiedSpace>
            {
                candidateOccupiedSpace,
                new OccupiedSpace(other, other.GetClashCheckBox())
            });
        }

        // regroup again to include synchronizings that are separated by missing values in the X, Y and Z dimensions
        var overlappings = subjectsBoxes.RegroupOverlappingsAlong(candidateBox.Orientation.X);
        // Each pass regroups the output of the previous pass, so the result depends on applying X,
        // then Y, then Z.
        overlappings = overlappings.RegroupOverlappingsAlong(candidateBox.Orientation.Y);
        overlappings = overlappings.RegroupOverlappingsAlong(candidateBox.Orientation.Z);

        // An empty result after all three passes, including the case where there was no other
        // girder at all, counts as a pass.
        if (!overlappings.Any())
        {
            return new SteelworkResult(
                this,
                Outcome.Pass,
                $"No overlapping {DravarixAddin.Customer} sections around {Candidate.Section} detected.");
        }

        // Each group becomes one caption of its distinct master names in ordinal order. For
        // example, masters G2, G1 and G2 give "G1 with G2". The outer Distinct then merges groups
        // that produce the same caption.
        var result = overlappings
            .Select(o => string.Join(
                " with ",
                o.Select(s => s.Master.ToString()).Distinct().OrderBy(s => s, StringComparer.Ordinal)))
            .Distinct()
            .ToArray();

        // Captions are joined with commas, e.g. "Overlappings around S detected: G1 with G2, G1
        // with G3".
        return new SteelworkResult(
            this,
            Outcome.Fail,
            $"Overlappings around {Candidate.Section} detected: {string.Join(", ", result)}");
    }

    #endregion
}
