/*
 * An immutable set of options for producing descriptions: language, item number mode, weight mode,
 * preferred variant, and which description types to include. Unless given, the weight mode is
 * Installation, the variant is Default, and the types are Normal combined with Invalid as flags.
 */
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Description.Item;

namespace Dravarix.Base.Catalog.Listing.Description
{
    public class DescriptionConfig : IDescriptionConfig
    {
        public DescriptionConfig(DravarixLanguage language, ItemNumberMode itemNumberMode,
            WeightMode weightMode = WeightMode.Installation,
            ItemDataVariantType preferredVariant = ItemDataVariantType.Default,
            DescriptionType descriptionTypes = DescriptionType.Normal | DescriptionType.Invalid)
        {
            Language = language;
            ItemNumberMode = itemNumberMode;
            WeightMode = weightMode;
            PreferredVariant = preferredVariant;
            DescriptionTypes = descriptionTypes;
        }

        public DravarixLanguage Language { get; }
        public ItemNumberMode ItemNumberMode { get; }
        public WeightMode WeightMode { get; }
        public ItemDataVariantType PreferredVariant { get; }
        public DescriptionType DescriptionTypes { get; }
    }
}
