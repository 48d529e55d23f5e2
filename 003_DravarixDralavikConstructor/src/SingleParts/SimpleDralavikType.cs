/*
 * Builds one selectable part per group of cleaned catalog numbers and uses the grouping key as the
 * part's caption. The type's parameter definitions are passed on to its base.
 */
using Dravarix.Habitus.Model.Catalogs;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Dralavik.Constructor.SingleParts
{
  internal class SimpleDralavikType : AbstractDralavikType
  {
    internal SimpleDralavikType(string caption, string picName, params IFillableParameter[] parameters)
      : this(caption, picName, null, parameters)
    { }

    internal SimpleDralavikType(string caption, string picName, string filter, params IFillableParameter[] parameters)
      : base(caption, picName, filter, parameters)
    { }

    /// <summary>
    /// Parts are produced in key order. Only the first item of each group backs its part, and an
    /// empty item list makes First throw.
    /// </summary>
    protected override IList<IDralavikPart> ConvertToParts(IDictionary<string, IList<CleanedItemData>> dataDict)
    {
      var parts = new List<IDralavikPart>();

      foreach (var kvp in dataDict.OrderBy(kvp => kvp.Key))
      {
        parts.Add(new SimpleDralavikPart(kvp.Key, kvp.Value.First(), this));
      }

      return parts;
    }
  }
}
