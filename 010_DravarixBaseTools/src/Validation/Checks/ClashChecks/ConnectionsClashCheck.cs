/*
 * Fails a girder when connection points or pipe supports near it occupy overlapping space.
 * RunCheck turns the boxes of relevant elements into OccupiedSpace items, lets the clash
 * extensions reduce them to pairs overlapping along all three axes of the girder box's
 * orientation, and reports either a pass or the distinct clashing element pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Catalog.Vicinity;
using Dravarix.Base.Geometry.VolumeBox;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Tools.Validation.Checks.ClashChecks
{
    public class ConnectionsClashCheck : GirderBasedMultiCheck
    {
        public override string Caption => "Clash of connections check";

        public override IResult RunCheck()
        {
            var relevanceBox = Candidate.GetClashCheckBox();
            // The margin of 50 widens the search region so elements beside the girder, not only on
            // it, are collected.
            relevanceBox.ExpandBy(50);
            var spaces = new List<OccupiedSpace>();
            bool hasBracings = false, hasCrosses = false;
            foreach (var element in Synchronizables)
            {
                if (element is IConnectionPoint point && IsRelevant(point, relevanceBox))
                {
                    // Bracing and passing sides are tracked only to add a caveat to the pass
                    // message.
                    hasBracings = hasBracings || point.Data.Side.IsPartlyIn(ConnectionSide.Bracing);
                    hasCrosses = hasCrosses || point.Data.Side.IsPartlyIn(ConnectionSide.Passing);
                    spaces.AddRange(point.GetBoxes().Select(b => new OccupiedSpace(point, b)));
                }
                else if (element is IPipeSupport support && IsRelevant(support, relevanceBox))
                    spaces.AddRange(support.GetBoxes().Select(b => new OccupiedSpace(support, b)));
            }

            // The whole list is wrapped as a single group; each axis then keeps only the pairs
            // that also overlap along it.
            var clashingGroups = Enumerable.Repeat(spaces, 1)
                                         .RegroupOverlappingsAlong(relevanceBox.Orientation.X)
                                         .RegroupOverlappingsAlong(relevanceBox.Orientation.Y)
                                         .RegroupOverlappingsAlong(relevanceBox.Orientation.Z);
            if (!clashingGroups.Any())
            {
                string note = hasBracings | hasCrosses ? " Note that bracings and cross connections are not completely checked, yet." : "";
                return new SteelworkResult(this, Outcome.Pass, $"No overlappings around {Candidate.Section} detected.{note}");
            }

            // Each pair becomes its masters' names, de-duplicated and ordinally sorted, so "A with
            // B" and "B with A" read the same; the outer Distinct then lists a pair of masters
            // with several overlapping boxes only once.
            var overlappings = clashingGroups
                .Select(o => string.Join(" with ", o.Select(s => (s.Master.ToString()))
                                                    .Distinct().OrderBy(s => s, StringComparer.Ordinal)))
                .Distinct().ToArray();
            return new SteelworkResult(this, Outcome.Fail,
                $"Overlappings around {Candidate.Section} detected: {string.Join(", ", overlappings)}");
        }

        /// <summary>
        /// A point counts if the candidate is its attached or owning girder, or if its position on
        /// the attached girder lies inside the relevance box.
        /// </summary>
        bool IsRelevant(IConnectionPoint point, IVolumeBox relevanceBox) =>
            Candidate.Equals(point.AttachedGirder) || Candidate.Equals(point.OwningGirderOrNull) ||
            relevanceBox.Contains(point.Data.PositionOnAttached);

        bool IsRelevant(IPipeSupport support, IVolumeBox relevanceBox) =>
            Candidate.Equals(support.OwningGirderOrNull) || relevanceBox.Contains(support.Data.TailPosition);
    }
}
