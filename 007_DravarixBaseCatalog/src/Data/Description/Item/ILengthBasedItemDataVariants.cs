/*
 * Length-based item data with a read-only string-keyed registry that gives the length-based data
 * for each variant.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Utils.Registration.Api;

namespace Dravarix.Base.Catalog.Data.Description.Item
{
    public interface ILengthBasedItemDataVariants : ILengthBasedItemData
    {
        IReadonlyRegistry<string, ILengthBasedItemData> ForVariant { get; }
    }
}
