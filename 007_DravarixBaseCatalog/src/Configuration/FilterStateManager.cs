/*
 * Wires GUI state providers to state collectors and batches collector refreshes. Connect gathers
 * providers from a control tree, links each to the collector in both directions, then refreshes
 * the collector once; Disconnect and Replace undo or swap such links the same way. The static
 * Connecting flag stays raised while links change, and EnqueueRefreshables runs one shared queue
 * so nested refresh requests join the loop already running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GroupBox = System.Windows.Forms.GroupBox;

namespace Dravarix.Base.Catalog.Configuration
{
    public static class FilterStateManager
    {
        /// <summary>
        /// Walks the candidates breadth first: a provider is taken and not searched further, a
        /// Panel or GroupBox contributes its child controls, and anything else is dropped.
        /// </summary>
        private static IList<IStatesProvider> CollectFilters(params object[] candidates)
        {
            IList<IStatesProvider> filters = new List<IStatesProvider>();
            var next = new List<object>(candidates);

            while (next.Any())
            {
                var element = next.First();
                next.Remove(element);

                // Tested before the container cases, so a control that is both a provider and a
                // Panel is collected without its children.
                if (element is IStatesProvider filter)
                {
                    filters.Add(filter);
                }
                else if (element is Panel panel)
                {
                    next.AddRange(panel.Controls.Cast<object>());
                }
                else if (element is GroupBox box)
                {
                    next.AddRange(box.Controls.Cast<object>());
                }
            }

            return filters;
        }

        public static bool Connecting { get; private set; }

        public static void Connect(IStatesCollector statesCollector, params object[] candidates)
        {
            Connecting = true;

            foreach (var provider in CollectFilters(candidates))
            {
                // Skips the collector when it is itself among the providers, so it is not linked
                // to itself.
                if (provider.Equals(statesCollector))
                {
                    continue;
                }

                provider.ConnectedCollectors.Add(statesCollector);
                statesCollector.StatesProviders.Add(provider);
            }

            Connecting = false;
            // Runs after Connecting is cleared, so the refresh sees the finished wiring.
            statesCollector.Refresh();
        }

        public static void Disconnect(IStatesCollector statesCollector, IStatesProvider provider)
        {
            // A null provider returns without touching Connecting or refreshing the collector.
            if (provider == null)
            {
                return;
            }

            Connecting = true;

            provider.ConnectedCollectors.Remove(statesCollector);
            statesCollector.StatesProviders.Remove(provider);

            Connecting = false;
            statesCollector.Refresh();
        }

        public static void Replace(IStatesCollector statesCollector, IEnumerable<IStatesProvider> oldProviders, IStatesProvider newProvider)
        {
            Connecting = true;

            if (oldProviders != null)
            {
                foreach (var provider in oldProviders)
                {
                    provider.ConnectedCollectors.Remove(statesCollector);
                    statesCollector.StatesProviders.Remove(provider);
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

        private static IList<IStatesCollector> Refreshables { get; } = new List<IStatesCollector>();
        private static bool Refreshing { get; set; }

        public static void EnqueueRefreshables(IEnumerable<IStatesCollector> refreshables)
        {
            // Deduplicates only against pending entries; a collector already refreshed in this
            // loop can be queued again.
            foreach (var statesCollector in refreshables)
            {
                if (!Refreshables.Contains(statesCollector))
                {
                    Refreshables.Add(statesCollector);
                }
            }

            // When a Refresh in the loop below enqueues more collectors, this nested call returns
            // here and the outer loop refreshes them in order.
            if (Refreshing)
            {
                return;
            }

            Refreshing = true;

            while (Refreshables.Any())
            {
                var next = Refreshables.First();
                Refreshables.RemoveAt(0);
                next.Refresh();
            }

            Refreshing = false;
        }
    }
}
