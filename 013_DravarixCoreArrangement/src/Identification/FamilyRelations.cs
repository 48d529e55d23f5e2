/*
 * Records groups of row families as mutual relatives in a process-wide static map and answers
 * whether one family is a relative of another. A family's list grows with each group it is added
 * in.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Identification;

namespace Dravarix.Core.Arrangement.Identification
{
    public static class FamilyRelations
    {
        private static IDictionary<RowFamily, List<RowFamily>> Relatives { get; } = new Dictionary<RowFamily, List<RowFamily>>();

        public static void AddRelatives(ICollection<RowFamily> families)
        {
            foreach (var family in families)
            {
                if (!Relatives.TryGetValue(family, out var relativeFamilies))
                {
                    relativeFamilies = new List<RowFamily>();
                    Relatives[family] = relativeFamilies;
                }

                // Except also drops duplicates, so for the group {A, B, C} family A gains [B, C];
                // calling again with the same group appends the same entries a second time.
                relativeFamilies.AddRange(families.Except(Enumerable.Repeat(family, 1)));
            }
        }

        public static bool IsRelativeOf(this RowFamily family, RowFamily baseFamily)
            => Relatives.TryGetValue(baseFamily, out var relativeFamilies) && relativeFamilies.Contains(family);
    }
}
