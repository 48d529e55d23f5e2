/*
 * Adds a mutable collection of detailed descriptions to the element-level description fields.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Data.Description.Common;

namespace Dravarix.Base.Catalog.Listing.Description
{
    public interface IElementDescription : IDescriptionBase
    {
        ICollection<IDescription> DetailedDescriptions { get; }
    }
}
