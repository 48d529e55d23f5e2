using System.Collections.Generic;

namespace Dravarix.Habitus.Model.Catalogs
{
    /// <summary>
    /// Represents a catalog item network file.
    /// </summary>
    public class Catalog
    {
        /// <summary>
        /// Catalog items by name.
        /// </summary>
        public IDictionary<string, CatalogItem> Templates { get; set; }

        /// <summary>
        /// Default constructor instantiates empty collection.
        /// </summary>
        public Catalog()
        {
            this.Templates = new Dictionary<string, CatalogItem>();
        }
    }

}
