/*
 * A length-based description that returns part data for an int actual length, while the available
 * lengths it offers are doubles.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Catalog.Data.Errors;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Data.Description.Item
{
    public interface ILengthBasedItemData : ILengthBasedItemDescription
    {
        IReadOnlyCollection<IPartData> GetParts(int actualLength);
    }
}
