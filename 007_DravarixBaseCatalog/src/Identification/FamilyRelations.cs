/*
 * Records groups of row families as mutual relatives and answers, per base family, whether another
 * family is in its stored list.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.Identification
{
    public static class FamilyRelations
    {
        private static IDictionary<RowFamily, List<RowFamily>> Relatives { get; }

        static FamilyRelations()
        {
            Relatives = new Dictionary<RowFamily, List<RowFamily>>();
        }

        public static void AddRelatives(ICollection<RowFamily> families)
        {
            foreach (var baseFamily in families)
            {
                bool hasValue = Relatives.TryGetValue(baseFamily, out var entry);

                if (!hasValue)
                {
                    entry = new List<RowFamily>();
                    Relatives[baseFamily] = entry;
                }

                // For the group {A, B, C} this adds B and C to A's list, A and C to B's, and A and
                // B to C's; a repeated call appends to these lists again instead of replacing
                // them.
                entry.AddRange(families.Except(Enumerable.Repeat(baseFamily, 1)));
            }
        }

        public static bool IsRelativeOf(this RowFamily family, RowFamily baseFamily)
        {
            return Relatives.TryGetValue(baseFamily, out var list) && list.Contains(family);
        }
    }
}
