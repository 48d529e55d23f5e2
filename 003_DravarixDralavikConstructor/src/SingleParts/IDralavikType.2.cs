/*
 * Groups a product type's caption, its parameters as a mutable collection, its component parts and
 * its preview picture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Dravarix.Dralavik.Constructor.SingleParts {
  public interface IDralavikType {
    string Caption { get; }

    ICollection<IParameter> Parameters { get; }

    IEnumerable<IDralavikPart> Parts { get; }

    /// <summary>
    /// Calling the delegate produces the picture on demand.
    /// </summary>
    Func<Image> GetPic { get; }

    bool Selectable { get; set; }
  }
}
