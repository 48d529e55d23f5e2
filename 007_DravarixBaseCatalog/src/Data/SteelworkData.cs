namespace Dravarix.Base.Catalog.Data
{
    using Dravarix.Base.Catalog.Infrastructure;

    /// <summary>
    /// Steelwork catalog data entry.
    /// </summary>
    public class SteelworkData : BaseData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SteelworkData"/> class without a custom picture name.
        /// </summary>
        /// <param name="dravarixId">Catalog item identifier.</param>
        public SteelworkData(string dravarixId) : base(dravarixId, (string)null) { }
    }
}
