/*
 * Keeps one empty pipe package per routing type in a process-wide dictionary and looks it up
 * through the routing type of a pipe point's element; routing types never registered give null.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    public static class EmptyPackages
    {
        private static IDictionary<RoutingType, PipePackage> All { get; }
            = new Dictionary<RoutingType, PipePackage>();

        public static void RegisterEmptyPackage(RoutingType routingType, PipePackage pipePackage)
        {
            if (All.TryGetValue(routingType, out var alreadyAssigned))
                DravarixLog.Error($"Error registering {pipePackage} for {routingType}: " +
                             $"{alreadyAssigned} already assigned.");

            // A duplicate is logged above yet still replaces the old package, so the last call for
            // a routing type wins.
            All[routingType] = pipePackage;
        }

        public static PipePackage? GetEmptyPackageOrNull(IPipePoint pipePoint)
            => All.GetValueOrDefault(pipePoint.Element.GetRoutingType());
    }
}
