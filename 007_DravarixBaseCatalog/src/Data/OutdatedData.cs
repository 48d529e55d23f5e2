namespace Dravarix.Base.Catalog.Data
{
    using Dravarix.Base.Catalog.Infrastructure;

    /// <summary>
    /// Outdated catalog data entry.
    /// </summary>
    public class OutdatedData : BaseData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OutdatedData"/> class without a custom picture name.
        /// </summary>
        /// <param name="dravarixId">Catalog item identifier.</param>
        public OutdatedData(string dravarixId) : base(dravarixId, (string)null) { }
    }
}
