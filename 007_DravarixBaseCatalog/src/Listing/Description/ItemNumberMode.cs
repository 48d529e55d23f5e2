namespace Dravarix.Base.Catalog.Listing.Description
{
    /// <summary>
    /// Defines the description text of the item number.
    /// </summary>
    public enum ItemNumberMode
    {
        /// <summary>
        /// No description .
        /// </summary>
        None = 0,

        /// <summary>
        /// Description text is the original item number.
        /// </summary>
        Original = 1,

        /// <summary>
        /// Description text is a customer specific item number,
        /// or the original item number.
        /// </summary>
        CustomerOrOriginal = 2,

        /// <summary>
        /// Description text is a customer specific item number, or none.
        /// </summary>
        CustomerOrNone = 3,
    }
}
