/*
 * An item description extended by a read-only collection of part descriptions.
 */
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Description.Part;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Data.Description.Item
{
    public interface IItemDescription : IItemDescriptionBase
    {
        IReadOnlyCollection<IPartDescription> Descriptions { get; }
    }
}
