/*
 * Registry of functions that map an element and a base direction to a pipe base type. Lookup tries
 * the functions in the order they were added and returns the first non-null result.
 */
using System;
using System.Collections.Generic;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Core.Elements;
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Arrangement.PipeSupport
{
  public static class PipeBaseTypeHelpers
  {
    static PipeBaseTypeHelpers()
    {
      GetOrNullFunctions = new List<Func<IElement, IDirection, PipeBaseType>>();
      // Registered first, so any wall resolves to Concrete before functions added later are asked.
      AddLookupFunction((element, _) => element.AsWall() is null ? null : PipeBaseTypes.Concrete);
    }

    private static IList<Func<IElement, IDirection, PipeBaseType>> GetOrNullFunctions { get; }

    public static void AddLookupFunction(Func<IElement, IDirection, PipeBaseType> getPipeBaseTypeOrNull)
    {
      GetOrNullFunctions.Add(getPipeBaseTypeOrNull);
    }

    /// <summary>
    /// Returns null when every registered function returns null.
    /// </summary>
    public static PipeBaseType GetOrNull(IElement element, IDirection directionToBase)
    {
      foreach (var get in GetOrNullFunctions)
      {
        var type = get(element, directionToBase);
        if (type != null) return type;
      }

      return null;
    }
  }
}
