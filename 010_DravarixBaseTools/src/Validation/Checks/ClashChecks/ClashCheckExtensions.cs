/*
 * Supplies the geometry and grouping helpers for clash checks: girders and connection points yield
 * their key positions, a girder gets an oriented box around it, and lists of occupied spaces are
 * split into pairs that overlap along one axis. Calling RegroupOverlappingsAlong once per axis
 * narrows the pairs step by step, so only pairs overlapping along every axis passed in survive.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Vicinity;
using Dravarix.Base.Geometry;
using Dravarix.Base.Geometry.VolumeBox;

namespace Dravarix.Base.Tools.Validation.Checks.ClashChecks
{
    static class ClashCheckExtensions
    {
        public static IEnumerable<IPosition> GetRelevantPositions(this IGirder girder)
        {
            yield return girder.Section.GetNeutralStart();
            yield return girder.Section.GetNeutralEnd();
        }

        public static IEnumerable<IPosition> GetRelevantPositions(this IConnectionPoint point)
        {
            yield return point.Data.PositionOnAttached;
        }

        public static IVolumeBox GetClashCheckBox(this IGirder girder)
        {
            // The box is oriented like the section and spans its neutral start and end; if an
            // addin profile is found it is widened across the section by the NAL and TOS PLine
            // distances, otherwise it keeps its built size.
            IVolumeBox box = new OrientedVolumeBox(girder.Section.Orientation, girder.GetRelevantPositions());
            if (ProfileProvider.TryGetAddinProfile(girder.Section, out var profile))
                box.ExpandBy(
                    profile.PLines.GetDistanceFromCenterOrNaN(PLineIdentifiers.NAL), 
                    profile.PLines.GetDistanceFromCenterOrNaN(PLineIdentifiers.TOS)
                    );
            // A negative margin of 0.001 shrinks the box slightly.
            box.ExpandBy(-0.001);
            return box;
        }

        /// <summary>
        ///     Expands the box across the girder: by <paramref name="rx"/> along its x axis and by <paramref name="ry"/>
        ///     along its y axis, not along its length.
        /// </summary>
        private static void ExpandBy(this IVolumeBox box, double rx, double ry) => box.ExpandBy(rx, ry, 0);

        public static ICollection<IList<OccupiedSpace>> GetClashingListsAlong(this IList<OccupiedSpace> spaces, IDirection direction)
        {
            // ToDictionary needs distinct spaces; a duplicate key makes it throw.
            var values = spaces.ToDictionary(s => s, s => new
                {Min = s.GetMinValueAlong(direction), Max = s.GetMaxValueAlong(direction)});

            // Sorting by start lets the inner loop stop once space j starts at or after the end of
            // space i, since no later space can overlap i; same-master pairs are skipped with
            // continue, not break, and touching ends do not count. Example: A [0,10], B [5,20], C
            // [10,15] gives A–B and B–C, not A–C.
            spaces = spaces.OrderBy(s => values[s].Min).ThenBy(s => values[s].Max).ToList();
            ICollection<IList<OccupiedSpace>> clashingGroups = new List<IList<OccupiedSpace>>();
            for (int i = 0; i < spaces.Count; i++)
            {
                for (int j = i + 1; j < spaces.Count; j++)
                {
                    if (spaces[i].Master.Equals(spaces[j].Master)) continue;
                    if (!(values[spaces[i]].Max > values[spaces[j]].Min)) break;
                    clashingGroups.Add(new List<OccupiedSpace> {spaces[i], spaces[j]});
                }
            }
            return clashingGroups;
        }

        public static ICollection<IList<OccupiedSpace>> RegroupOverlappingsAlong(
            this IEnumerable<IList<OccupiedSpace>> spacesGroups, IDirection direction)
        {
            var newOverlappingGroups = new List<IList<OccupiedSpace>>();

            foreach (var spaces in spacesGroups)
                newOverlappingGroups.AddRange(spaces.GetClashingListsAlong(direction));

            return newOverlappingGroups;
        }
    }
}
