using System.Collections.Generic;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.Data.Pipework;
using Dravarix.Base.Catalog.Pipework.AssemblyKits;
using Dravarix.Base.Utils.App;
using Dravarix.Base.Utils.Registration;
using Dravarix.Base.Utils.Registration.Api;

namespace Dravarix.Base.Catalog.Pipework.Fullblock
{
    /// <summary>
    /// Single shared instance that turns the items of a family into fullblock geometries and caches
    /// them by item id. It keeps two caches: one for single-clamp and one for double-clamp
    /// geometries. A threshold on the clamp's minimum width picks the cache and the clamp count: an
    /// item whose minimum clamping width is at least the threshold gets count 2, otherwise 1. The
    /// extension method translates a connection type into such a threshold.
    /// </summary>
    public class FullblockGeometryProvider : IFullblockGeometryProvider
    {
        private FullblockGeometryProvider()
        {
        }

        private static readonly IRegistry<string, IFullblockGeometry> SingleClampGeometryRegistry =
            new StringPropertyRegistry<IFullblockGeometry>(item => item.ItemDravarixId);

        private static readonly IRegistry<string, IFullblockGeometry> DoubleClampGeometryRegistry =
            new StringPropertyRegistry<IFullblockGeometry>(item => item.ItemDravarixId);
        
        public static IFullblockGeometryProvider Instance { get; } = new FullblockGeometryProvider();

        /// <summary>
        /// Returns a new list on each call. Items whose data cannot be resolved are left out, so
        /// the list can be shorter than the family's item list.
        /// </summary>
        public IList<IFullblockGeometry> GetGeometries(string familyDravarixId, double doubleClampStart)
        {
            var list = new List<IFullblockGeometry>();
            // An unknown family is logged and yields an empty list, not an exception.
            if (!ItemDataRegistry.ViaFamilyDravarixId.TryGet(familyDravarixId, out var items))
            {
                DravarixLog.Error("Cannot resolve PipeShoeGeometries, no items are registered for family DravarixId '" + familyDravarixId + "'");
                return list;
            }

            foreach (var item in items)
            {
                if(TryGetGeometry(item.DravarixId, doubleClampStart, out var geometry))
                    list.Add(geometry);
            }
            
            return list;
        }
        
        private bool TryGetGeometry(string itemDravarixId, double doubleClampStart, out IFullblockGeometry geometry)
        {
            // Uses the same test as the clamp count in TryCreateGeometry, so a cached geometry's
            // count always matches its cache. With threshold 100, minimum width 120 picks the
            // double cache and count 2, while 80 picks the single cache and count 1. Without clamp
            // data the single cache is chosen and creation then fails.
            var registry = PipeClampData.ViaItemDravarixId.TryGet(itemDravarixId, out var clampData) && !(clampData.MinClampingWidth < doubleClampStart)
                ? DoubleClampGeometryRegistry
                : SingleClampGeometryRegistry;

            if (registry.TryGet(itemDravarixId, out geometry))
                return true;

            if (TryCreateGeometry(itemDravarixId, doubleClampStart, out geometry))
            {
                // Only successful creations are cached, so an item with missing data is looked up
                // and logged again on every call.
                registry.Register(geometry);
                return true;
            }

            return false;
        }

        private bool TryCreateGeometry(string itemDravarixId, double doubleClampStart, out IFullblockGeometry geometry)
        {
            geometry = null;

            if (!PipeClampData.ViaItemDravarixId.TryGet(itemDravarixId, out var clampData))
            {
                DravarixLog.Error("Item '" + itemDravarixId + "' - No clamp data is defined");
                return false;
            }

            if (!PipeRaiserData.ViaItemDravarixId.TryGet(itemDravarixId, out var raiserData))
            {
                DravarixLog.Error("Item '" + itemDravarixId + "' - No raiser data is defined");
                return false;
            }

            // The count uses the same threshold test as the cache choice in TryGetGeometry.
            geometry = new FullblockGeometry(itemDravarixId, clampData, raiserData, clampData.MinClampingWidth < doubleClampStart ? 1 : 2);
            return true;
        }
    }

    public static class FullblockGeometryProviderExtensions
    {
        public static IList<IFullblockGeometry> GetGeometries(this IFullblockGeometryProvider provider, string familyDravarixId,
            ConnectionType connectionType)
        {
            // Double maps to the lowest threshold, so each item with a real width gets two clamps.
            // Any other type maps to the highest, so widths below it get one clamp.
            return provider.GetGeometries(familyDravarixId, connectionType == ConnectionType.Double ? double.MinValue : double.MaxValue);
        }
    }
}
