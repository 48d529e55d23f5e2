/*
 * Exposes one tabulated item: its element, part description, source, attachment, support name,
 * data kind, item number, measurements, description and labels per table.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Catalog.Elements;
using System.Collections.Generic;

namespace Dravarix.Core.Listing.Tabulation
{
    public interface IData
    {
        IAddinElement Element { get; }
        IPartDescription PartDescriptionOrNull { get; }
        Source Source { get; }
        IAddinAttaElement Atta { get; }
        string SupportName { get; }
        DataType Type { get; }
        string ItemNumber { get; }
        /// <summary>
        /// Length and weight are nullable, so an item can have neither value.
        /// </summary>
        double? Length { get; }
        double? Weight { get; }
        string Description { get; }
        IDictionary<Table, string> Labels { get; }
    }
}
