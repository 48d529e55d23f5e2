/*
 * Pairs a catalog number with a reduced form and an optional integer. The catalog item is looked
 * up once, at construction, so parameter callbacks can read it later without another lookup. A
 * ParameterData of -1 means there is no value.
 */
using Dravarix.Habitus.Model.Catalogs;
using Dravarix.Dralavik.Catalog;
using System;

namespace Dravarix.Dralavik.Constructor.SingleParts
{
  internal class CleanedItemData
  {
    public string OriginalNumber { get; }

    public string CleanedNumber { get; }

    public int ParameterData { get; }

    public CatalogItem CatalogItem { get; }

    /// <summary>
    /// Uses the number as its own cleaned form and -1 for the data.
    /// </summary>
    public CleanedItemData(string originalNumber)
      : this(originalNumber, originalNumber, -1) { }

    public CleanedItemData(string originalNumber, string cleanedNumber, int parameterData)
    {
      this.OriginalNumber = originalNumber;
      this.CleanedNumber = cleanedNumber;
      this.ParameterData = parameterData;

      this.CatalogItem = DralavikCatalog.GetItem(this.OriginalNumber);
    }

    /// <summary>
    /// A ParameterData of -1 prints as an empty third cell.
    /// </summary>
    public string ToTable() => $"{this.OriginalNumber}\t{this.CleanedNumber}\t{(this.ParameterData != -1 ? this.ParameterData.ToString() : "")}";

    /// <summary>
    /// For example, ("A", "B", -1) gives "A - B - ".
    /// </summary>
    public override string ToString() => this.ToTable().Replace("\t", " - ");
  }
}
