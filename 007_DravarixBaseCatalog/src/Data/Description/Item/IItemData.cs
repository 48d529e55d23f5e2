using System.Collections.Generic;
using Dravarix.Base.Catalog.Data.Assortment;
using Dravarix.Base.Catalog.Data.Description.Part;

namespace Dravarix.Base.Catalog.Data.Description.Item
{
    public interface IItemData : IItemDescription
    {
        /// <summary>
        /// Gets the DRAVARIX mam extent id.
        /// </summary>
        /// <value>The DRAVARIX mam extent id.</value>
        string ExtentDravarixId { get; }

        IReadOnlyCollection<IPartData> Parts { get; }
    }
}
