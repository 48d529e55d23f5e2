/*
 * Wraps one cleaned catalog item as a selectable part. Its parameters are filled from the owning
 * type's definitions, and it always resolves to that item.
 */
using Dravarix.Habitus.Model.Catalogs;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Dralavik.Constructor.SingleParts
{
  internal class SimpleDralavikPart : IDralavikPart
  {
    private CleanedItemData ItemData { get; }

    private IDralavikType DralavikType { get; }

    public bool Selectable { get; set; } = true;

    public string Caption { get; }

    /// <summary>
    /// Recomputed on every enumeration by calling each definition's single-item callback, with the
    /// definition itself as the base. A definition that is not an IFillableParameter makes Cast
    /// throw.
    /// </summary>
    public IEnumerable<IParameter> Parameters =>
      this.DralavikType.Parameters.Cast<IFillableParameter>().Select(p => p.GetFor(p, this.ItemData));

    public SimpleDralavikPart(string caption, CleanedItemData itemData, IDralavikType dralavikType)
    {
      this.Caption = caption;
      this.ItemData = itemData;
      this.DralavikType = dralavikType;
    }

    /// <summary>
    /// The given parameters are not consulted; the item stored at construction is always returned.
    /// </summary>
    public CatalogItem GetItemFor(IEnumerable<IParameter> parameters) =>
      this.ItemData.CatalogItem;

    public override string ToString() =>
      this.Caption + " has the following parameters: " + string.Join(", ", this.Parameters.Select(p => p.ToString()).ToArray());
  }
}
