using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Description.Item;

namespace Dravarix.Base.Catalog.Listing.Description
{
    /// <summary>
    /// Defines the chosen parameters for a desired Dravarix Description.
    /// </summary>
    public interface IDescriptionConfig
    {
        /// <summary>
        /// Gets the language for the description.
        /// </summary>
        DravarixLanguage Language { get; }

        /// <summary>
        /// Gets the item number mode for the description.
        /// </summary>
        ItemNumberMode ItemNumberMode { get; }

        /// <summary>
        /// Gets the weight mode for the determination of the mass.
        /// </summary>
        WeightMode WeightMode { get; }

        /// <summary>
        /// Gets the perferred variant, e.g. the 'Short text'.
        /// </summary>
        ItemDataVariantType PreferredVariant { get; }

        /// <summary>
        /// Gets the desired description types.
        /// </summary>
        DescriptionType DescriptionTypes { get; }
    }
}
