using Dravarix.Dralavik.Catalog;
using Dravarix.Habitus.Model.Catalogs;

namespace Dravarix.Dralavik.Constructor.SingleParts
{
    /// <summary>
    /// Stores the cleaned data for an item, which is no special item with "normal" string schema.
    /// </summary>
    internal class CleanedItemData
    {

        public string OriginalNumber { get; }
        public string CleanedNumber { get; }
        public int ParameterData { get; }
        public CatalogItem CatalogItem { get; }

        /// <summary>
        /// Constructor with only the original number, for special items who dont belong to the standard string number pattern.
        /// </summary>
        /// <param name="originalNumber"></param>
        public CleanedItemData(string originalNumber) : this(originalNumber, originalNumber, -1) { }

        /// <summary>
        /// Constructor for the standard string number pattern
        /// </summary>
        /// <param name="originalNumber"></param>
        /// <param name="cleanedNumber"></param>
        /// <param name="parameterData"></param>
        public CleanedItemData(string originalNumber, string cleanedNumber, int parameterData)
        {
            OriginalNumber = originalNumber;
            CleanedNumber = cleanedNumber;
            ParameterData = parameterData;
            CatalogItem = DralavikCatalog.GetItem(OriginalNumber);
        }

        public string ToTable()
        {
            return OriginalNumber + "\t" + CleanedNumber + "\t" + (ParameterData != -1 ? ParameterData.ToString() : "");
        }

        public override string ToString()
        {
            return ToTable().Replace("\t", " - ");
        }
    }
}
