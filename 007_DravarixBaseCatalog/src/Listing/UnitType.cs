namespace Dravarix.Base.Catalog.Listing
{
    /// <summary>
    /// Defines the unit for physical dimensions.
    /// </summary>
    public enum UnitType
    {
        /// <summary>
        /// Physical dimension has no unit.
        /// </summary>
        None = 0,

        /// <summary>
        /// Physical dimension is length.
        /// </summary>
        Length = 1,

        /// <summary>
        /// Physical dimension is mass.
        /// </summary>
        Mass = 2, // 0x00000002
    }
}
