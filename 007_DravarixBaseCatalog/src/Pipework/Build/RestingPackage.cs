/*
 * Keeps one registered empty package per routing type and defines the package that wraps a single
 * resting brick, taking its identifier, family, states and picture from that brick.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Utils;
using Dravarix.Core.Utils;
using App = Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Pipework.Build
{
    public static class EmptyPackages
    {
        /// <summary>
        /// A collection of all empty packages.
        /// </summary>
        private static IDictionary<RoutingType, IPackage> All { get; } = new Dictionary<RoutingType, IPackage>();

        public static void RegisterEmptyPackage(RoutingType routingType, IPackage pipePackage)
        {
            // A duplicate registration is logged as an error but still replaces the earlier
            // package, so the last one wins.
            if (All.TryGetValue(routingType, out var previousValue))
            {
                App.DravarixLog.Error($"Error registering {pipePackage} for {routingType}: {previousValue} already assigned.");
            }

            All[routingType] = pipePackage;
        }
        
        /// <summary>
        /// Returns null when no package was registered for the routing type.
        /// </summary>
        public static IPackage? GetEmptyPackageOrNull(RoutingType routingType) => All.GetValueOrDefault(routingType);
    }
    
    /// <summary>
    /// A pipe package consisting of a single <see cref="RestingAttaBrick"/>.
    /// </summary>
    public class RestingPipePackage : PipePackage
    {
        public RestingPipePackage(RestingAttaBrick routeAtta) : base(routeAtta)
        {
            Id = new RowIdentifier(routeAtta.IdentifierOrNull);
            Family = Id.RowFamily;
            
            CollectRequirements();
            // Marked valid without further checks; with HasStart and HasEnd both true, the package
            // reports itself present at both ends.
            IsValid = true;
            InformationStates.Add(Bricks.Select(b => b.InformationStates).ToArray());
            GetPic = routeAtta.GetPic;
        }
        
        public override bool HasStart() => true;
    
        public override bool HasEnd() => true;
    }
}
