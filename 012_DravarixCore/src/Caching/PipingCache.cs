/*
 * Remembers the routing type found for each piping specification. Entries are stored only while
 * CatalogCache is active, and they are dropped when CatalogCache resets after GetWork.
 */
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Core.Elements.Catalogue;
using System.Collections.Generic;

namespace Dravarix.Core.Caching;

internal static class PipingCache
{
    internal static bool TryGetRoutingType(ISpecification spec, out RoutingType routingType)
    {
        return SpecificationTypeDict.TryGetValue(spec, out routingType);
    }

    internal static void Register(ISpecification spec, RoutingType routingType)
    {
        // Outside the supported modules nothing is ever stored here, so TryGetRoutingType always
        // misses there.
        if (CatalogCache.Active)
        {
            SpecificationTypeDict[spec] = routingType;
        }
    }

    internal static void Clear()
    {
        SpecificationTypeDict?.Clear();
    }

    private static Dictionary<ISpecification, RoutingType> SpecificationTypeDict { get; } = new Dictionary<ISpecification, RoutingType>();
}
