/*
 * Catalog type in a tree of items, with caption, parameters, child parts and a picture supplied on
 * demand.
 */
using System;
using System.Collections.Generic;

namespace Dravarix.Dralavik.Constructor.SingleParts;

/// <summary>
/// Describes an item inside a tree of items.
/// </summary>
public interface IDralavikType
{
    string Caption { get; }
    bool Selectable { get; set; }      // means the item can be instantiated
    ICollection<IParameter> Parameters { get; }
    IEnumerable<IDralavikPart> Parts { get; }
    Func<System.Drawing.Image> GetPic { get; }
}
