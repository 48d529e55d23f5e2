/*
 * Describes one component: its caption, its parameters, a mutable selection flag, and a lookup
 * that maps supplied parameter values to one catalog item.
 */
using Dravarix.Habitus.Model.Catalogs;
using System.Collections.Generic;

namespace Dravarix.Dralavik.Constructor.SingleParts {
  public interface IDralavikPart {
    string Caption { get;}

    IEnumerable<IParameter> Parameters { get;}

    bool Selectable { get; set; }

    CatalogItem GetItemFor(IEnumerable<IParameter> parameters);
  }
}
