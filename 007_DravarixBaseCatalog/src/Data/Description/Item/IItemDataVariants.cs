/*
 * Item data that also gives, through a read-only string-keyed registry, the item data for each
 * variant.
 */
using Dravarix.Base.Catalog.Data.Assortment;
using Dravarix.Base.Catalog.Data.Capacity;
using Dravarix.Base.Catalog.Data.Compatibility;
using Dravarix.Base.Catalog.Data.Source.Identifying;
using Dravarix.Base.Utils.Registration.Api;

namespace Dravarix.Base.Catalog.Data.Description.Item
{
    public interface IItemDataVariants : IItemData
    {
        IReadonlyRegistry<string, IItemData> ForVariant { get; }
    }
}
