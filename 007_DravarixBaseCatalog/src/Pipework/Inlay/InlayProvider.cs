/*
 * Keeps the registry of inlay categories and resolves inlays from it. It lists allowed categories,
 * picks an item for a band width, and recovers a category from stored item data or a thickness.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Pipework.Inlay
{
    public static class InlayProvider
    {
        public static ICollection<InlayCategory> Categories { get; } = new List<InlayCategory>();
        public static InlayCategory NoInlay { get; } = new InlayCategory("No Inlay", "NoInlay", 0, true, false);

        /// <summary>
        /// NoInlay is always first. It is in Categories too, but its null option node filters it
        /// out there, so it is not duplicated.
        /// </summary>
        public static InlayCategory[] GetAllowedInlays()
        {
            return Enumerable.Repeat(NoInlay, 1)
                .Concat(Categories.Where(o => o.OptionNode?.IsAllowed ?? false))
                .ToArray();
        }

        public static InlayItem GetOrNull(InlayCategory category, double requiredWidth)
        {
            if (double.IsNaN(requiredWidth) || requiredWidth <= 0)
            {
                DravarixLog.Error("Invalid band width when requesting inlay");
                return null;
            }

            // A category without items, such as NoInlay, yields null without a warning.
            if (!category.Items.Any())
                return null;

            var tuples = category.Items;
            // Returns the first fitting item in insertion order. With items 30, 50 and 80, a width
            // of 45 yields 50.
            foreach (var inlays in tuples)
            {
                if (inlays.FitsFor(requiredWidth))
                    return inlays;
            }

            DravarixLog.Warning($"Did not find inlay for width {requiredWidth}mm in {category}.");

            // When nothing fits, it warns and falls back to the last item, e.g. 80 for a width of
            // 90.
            return category.Items.LastOrDefault();
        }

        /// <summary>
        /// The first data entry matching any category's items wins. Failing that, a category whose
        /// thickness is within 0.1 of the fallback is taken. Failing both, NoInlay is returned.
        /// </summary>
        public static InlayCategory Reconstruct(
            IEnumerable<IBaseData> datas,
            double fallbackThickness)
        {
            foreach (var dat in datas)
            {
                foreach (var category in Categories)
                {
                    if (category.Items.Any(i => i.Data.Equals(dat)))
                        return category;
                }
            }

            foreach (var category in Categories)
            {
                if (System.Math.Abs(category.Thickness - fallbackThickness) < 0.1)
                    return category;
            }

            DravarixLog.Warning($"Cannot find available inlay with thickness {fallbackThickness}mm");
            return NoInlay;
        }

        public static bool IsInlayData(IBaseData data)
        {
            return Categories.Any(c => c.Items.Any(i => i.Data.Equals(data)));
        }
    }
}
