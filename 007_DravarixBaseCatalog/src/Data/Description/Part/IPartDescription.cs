using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Pipework;

namespace Dravarix.Base.Catalog.Data.Description.Part
{
    public interface IPartDescription
    {

        /// <summary>
        /// Gets the DRAVARIX mam part id.
        /// </summary>
        /// <value>The DRAVARIX mam part id.</value>
        string DravarixId { get; }

        /// <summary>
        /// Gets the weight associated with a item.
        /// </summary>
        /// <value>The weight of one item.</value>
        double WeightPerItem { get; }

        /// <summary>
        /// Gets the weight associated with a meter.
        /// </summary>
        /// <value>The weight associated with a meter.</value>
        double WeightPerMeter { get; }

        /// <summary>
        /// Gets the catalog length of the part.
        /// </summary>
        /// <value>The catalog length.</value>
        double CatalogLength { get; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        PartDescriptionType Type { get; set; }

        /// <summary>
        /// Gets the addin item number.
        /// </summary>
        /// <returns>The addin item number.</returns>
        string GetAddinItemNumber();

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <returns>The description.</returns>
        string GetDescriptionText(DravarixLanguage language);
    }
}
