/*
 * Produces the full English description text for a small-part setting. It asks the catalog's
 * description provider with a fixed configuration: original item numbers, installation weights,
 * the default variant, and normal plus invalid types.
 */
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.Steelwork.SmallParts;

namespace Dravarix.Base.Catalog.Listing.Description
{
    public static class DescriptionExtensions
    {
        public static string GetDescription(this SmallPartSetting setting)
        {
            var config = new DescriptionConfig(DravarixLanguage.English, ItemNumberMode.Original,
                WeightMode.Installation, ItemDataVariantType.Default,
                DescriptionType.Normal | DescriptionType.Invalid);

            return CatalogConfiguration.DescriptionProvider.GetDescription(setting.DravarixId.Value, config).FullText;
        }
    }
}
