/*
 * Attaches the config a description was built under, its DescriptionType and an optional part
 * description to the shared description fields.
 */
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Description.Part;
using System;

namespace Dravarix.Base.Catalog.Listing.Description
{
    /// <summary>
    /// Provides all description data.
    /// </summary>
    public interface IDescription : IDescriptionBase
    {
        IDescriptionConfig Config { get; }

        DescriptionType Type { get; }

        IPartDescription PartDescriptionOrNull { get; }
    }
}
