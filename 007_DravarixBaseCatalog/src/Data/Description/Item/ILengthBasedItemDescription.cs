/*
 * An item description whose parts depend on length: generic descriptions, available lengths as
 * doubles, and descriptions for an int actual length. It also resolves order lengths through
 * IOrderLengthResolver.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Description.Part;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Data.Description.Item
{
    public interface ILengthBasedItemDescription : IOrderLengthResolver, IItemDescriptionBase
    {
        IReadOnlyCollection<IPartDescription> GenericDescriptions { get; }

        IEnumerable<double> AvailableLengths { get; }

        IReadOnlyCollection<IPartDescription> GetDescriptions(int actualLength);
    }
}
