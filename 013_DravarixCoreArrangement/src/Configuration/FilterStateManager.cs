/*
 * Wires states providers to collectors in both directions and keeps Connecting true while links
 * are edited. Each wiring call ends with one Refresh of the collector. CollectFilters searches
 * WinForms control trees breadth-first for providers. EnqueueRefreshables drains a shared queue
 * with a reentrancy guard, so nested calls only append.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Dravarix.Core.Arrangement.Configuration
{
    public static class FilterStateManager
    {
        /// <summary>
        /// Public read lets other code see that links are being changed right now.
        /// </summary>
        public static bool Connecting { get; private set; } = false;

        private static bool Refreshing { get; set; } = false;
        private static IList<IStatesCollector> Refreshables { get; } = new List<IStatesCollector>();

        public static void Connect(IStatesCollector statesCollector, params object[] candidates)
        {
            Connecting = true;
            foreach (IStatesProvider provider in CollectFilters(candidates))
            {
                // Skips the collector itself when it is also a provider.
                if (!provider.Equals(statesCollector))
                {
                    // Both sides are updated so the provider and the collector list each other.
                    provider.ConnectedCollectors.Add(statesCollector);
                    statesCollector.StatesProviders.Add(provider);

                }
            }
            Connecting = false;
            statesCollector.Refresh();
        }

        public static void Disconnect(IStatesCollector statesCollector, IStatesProvider provider)
        {
            // A null provider returns without refreshing.
            if (provider == null) return;
            Connecting = true;
            provider.ConnectedCollectors.Remove(statesCollector);
            statesCollector.StatesProviders.Remove(provider);
            Connecting = false;
            statesCollector.Refresh();
        }

        public static void Replace(IStatesCollector statesCollector, IEnumerable<IStatesProvider> oldProviders, IStatesProvider newProvider)
        {
            Connecting = true;
            // Either argument may be null. When both are null, only the refresh runs.
            if (oldProviders != null)
            {
                foreach (IStatesProvider oldProvider in oldProviders)
                {
                    oldProvider.ConnectedCollectors.Remove(statesCollector);
                    statesCollector.StatesProviders.Remove(oldProvider);
                }
            }
            if (newProvider != null)
            {
                newProvider.ConnectedCollectors.Add(statesCollector);
                statesCollector.StatesProviders.Add(newProvider);
            }
            Connecting = false;
            statesCollector.Refresh();
        }

        private static IList<IStatesProvider> CollectFilters(params object[] candidates)
        {
            IList<IStatesProvider> result = new List<IStatesProvider>();
            List<object> queue = new List<object>(candidates);
            while (queue.Any())
            {
                object candidate = queue.First();
                queue.Remove(candidate);
                // The first matching case wins. Because IStatesProvider is tested first, a Panel
                // that is a provider is collected without its children being searched, and any
                // other control is dropped. Example: a Panel holding a GroupBox holding provider P
                // expands twice and collects P.
                switch (candidate)
                {
                    case IStatesProvider provider:
                        result.Add(provider);
                        break;
                    case Panel panel:
                        queue.AddRange(panel.Controls.Cast<object>());
                        break;
                    case GroupBox groupBox:
                        queue.AddRange(groupBox.Controls.Cast<object>());
                        break;
                }
            }
            return result;
        }

        public static void EnqueueRefreshables(IEnumerable<IStatesCollector> refreshables)
        {
            foreach (IStatesCollector refreshable in refreshables)
            {
                // A collector already pending is not added again. One already refreshed in this
                // pass can be added and refreshed again.
                if (!Refreshables.Contains(refreshable))
                {
                    Refreshables.Add(refreshable);
                }
            }
            // A nested call arriving from a Refresh only appends, and the outer loop then
            // processes the new items.
            if (Refreshing) return;
            Refreshing = true;
            while (Refreshables.Any())
            {
                IStatesCollector refreshable = Refreshables.First();
                Refreshables.RemoveAt(0);
                refreshable.Refresh();
            }
            Refreshing = false;
        }
    }
}
