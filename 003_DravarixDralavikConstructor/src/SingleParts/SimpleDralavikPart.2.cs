using Dravarix.Habitus.CatalogSearch;
using Dravarix.Habitus.Model.Catalogs;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Dralavik.Constructor.SingleParts {
    /// <summary>
    /// The simplest implementation of the command part interface. Uses a metadata
    /// entity to fill all parameters.
    /// </summary>
    internal class SimpleDralavikPart : IDralavikPart {
        public string Caption { get; }

        // The entity for which this part is constructed
        private CleanedItemData ItemData { get; }

        // The current type
        private IDralavikType DralavikType { get; }

        public IEnumerable<IParameter> Parameters => DralavikType.Parameters.Cast<IFillableParameter>()
            .Select(p => p.GetFor(p, ItemData));

        public bool Selectable { get; set; } = true;

        public SimpleDralavikPart(string caption, CleanedItemData itemData, IDralavikType dralavikType) {
            Caption = caption;
            ItemData = itemData;
            DralavikType = dralavikType;
        }

        public CatalogItem GetItemFor(IEnumerable<IParameter> parameters) {
            return ItemData.CatalogItem;
        }

        public override string ToString() {
            return $"{Caption} has the following parameters: {string.Join(", ", Parameters.Select(p => p.ToString()).ToArray())}";
        }
    }
}
