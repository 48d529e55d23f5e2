namespace Dravarix.Base.Catalog.Listing.Description
{
    /// <summary>
    /// Defines the weight for an element.
    /// </summary>
    public enum WeightMode
    {
        /// <summary>
        /// Weight is the installation weight.
        /// </summary>
        Installation = 1,

        /// <summary>
        /// Weight is the catalog weight.
        /// </summary>
        Catalog = 2,
    }
}
