/*
 * Turns grouped catalog items into parts: one SimpleDralavikPart per dictionary key, keys in
 * sorted order, each wrapping its group's first item and this type as the source of its
 * parameters.
 */
using Dravarix.Habitus.CatalogSearch;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Dralavik.Constructor.SingleParts {
    internal class SimpleDralavikType : AbstractDralavikType {

        internal SimpleDralavikType(string caption, string picName, params IFillableParameter[] parameters)
            : this(caption, picName, null, parameters) { }

        internal SimpleDralavikType(string caption, string picName, string filter, params IFillableParameter[] parameters)
            : base(caption, picName, filter, parameters) { }

        protected override IList<IDralavikPart> ConvertToParts(IDictionary<string, IList<CleanedItemData>> dataDict) {
            IList<IDralavikPart> parts = new List<IDralavikPart>();

            // First throws on an empty group, and later items in a group are not used.
            foreach (var kvp in dataDict.OrderBy(kvp => kvp.Key))
                parts.Add(new SimpleDralavikPart(kvp.Key, kvp.Value.First(), this));

            return parts;
        }
    }

}
