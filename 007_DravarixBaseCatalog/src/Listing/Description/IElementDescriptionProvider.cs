using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Identification;

namespace Dravarix.Base.Catalog.Listing.Description
{
    /// <summary>
    /// Defines an 'ElementDescriptionProvider'.
    /// </summary>
    public interface IElementDescriptionProvider
    { 
        /// <summary>
        /// Gets the full line description for an element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="language">The 'Language'.</param>
        /// <param name="itemNumberMode">The 'ItemNumberMode'.</param>
        /// <param name="weightMode">The 'WeightMode'.</param>
        /// <returns>Returns the full line description for the element with the according configuration.</returns>
        string GetFullContentFor(
            IAddinElement element,
            DravarixLanguage language,
            ItemNumberMode itemNumberMode,
            WeightMode weightMode);

        /// <summary>
        /// Gets the first detailed description for an element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="language">The 'Language'.</param>
        /// <param name="itemNumberMode">The 'ItemNumberMode'.</param>
        /// <param name="weightMode">The 'WeightMode'.</param>
        /// <returns>Returns the first detailed description for the element with the according configuration.</returns>
        string GetFirstDetailContentFor(
            IAddinElement element,
            DravarixLanguage language,
            ItemNumberMode itemNumberMode,
            WeightMode weightMode);

        IElementDescription GetDescription(string dravarixId, IDescriptionConfig config);

        IElementDescription GetDescription(IBaseData data, IDescriptionConfig config);

        IElementDescription GetDescription(IAddinElement element, IDescriptionConfig config);
    }
}
