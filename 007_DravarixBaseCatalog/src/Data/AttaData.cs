namespace Dravarix.Base.Catalog.Data
{
    using Dravarix.Base.Catalog.Infrastructure;

    /// <summary>
    /// Attachment catalog data entry.
    /// </summary>
    public class AttaData : BaseData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AttaData"/> class without a custom picture name.
        /// </summary>
        /// <param name="dravarixId">Catalog item identifier.</param>
        public AttaData(string dravarixId) : base(dravarixId, (string)null) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="AttaData"/> class with a custom picture name.
        /// </summary>
        /// <param name="dravarixId">Catalog item identifier.</param>
        /// <param name="picName">Optional custom picture file name.</param>
        public AttaData(string dravarixId, string picName) : base(dravarixId, picName) { }
    }
}
