using Dravarix.Habitus.Model.Catalogs;
using System.Collections.Generic;

namespace Dravarix.Dralavik.Constructor.SingleParts;

/// <summary>
/// Describes an item inside the tree of parts
/// </summary>
public interface IDralavikPart
{
    /// <summary>
    /// means the part can be instantiated
    /// </summary>
    bool Selectable { get; set; }
    /// <summary>
    /// Definition of the catalog item
    /// </summary>
    CatalogItem GetItemFor(IEnumerable<IParameter> parameters);

    /// <summary>
    /// Describes the actual instance
    /// </summary>
    IEnumerable<IParameter> Parameters { get; }

    /// <summary>
    /// Provides some basic information for the user
    /// </summary>
    string Caption { get; }
}
