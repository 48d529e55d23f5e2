/*
 * Keeps the full set of packages and filters it down to those whose requirements are met by the
 * states currently reported. The current states are merged from all registered state providers
 * each time they are read. Refilling replaces the full set and then filters it again. A refresh is
 * skipped while refilling, while on hold or while the filter state manager is connecting, and the
 * previously available packages then stay as they were.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.Combinatorics
{
    public static class PackageProperties
    {
        public static IPresentProperty Invalid { get; } = new PresentProperty("Invalid Package");
    }

    public class FilterablePackageProvider : IFilterablePackageProvider, IStatesCollector
    {
        public ICollection<IStatesProvider> StatesProviders { get; } = new HashSet<IStatesProvider>();

        public IPackage[] AllPackages { get; private set; } = new IPackage[0];

        public FilterablePackageProvider()
        {
            Refilling = false;

            AvailablePackages = new IPackage[0];
        }
        
        public string LogFileName { get; set; }

        public bool OnHold { get; set; }

        public IPackage[] AvailablePackages { get; private set; }

        public IPackage SelectedPackage { get; set; }

        protected bool Refilling { get; set; }

        /// <summary>
        /// Builds a new set on each read, so the result shows the providers' present states.
        /// </summary>
        public StateSet CurrentStates
        {
            get
            {
                var states = new StateSet((IEnumerable<IState>)null);
                foreach (var states2 in StatesProviders)
                    states.Add(states2.States);
                return states;
            }
        }

        public void RefillWith(IEnumerable<IBrick> startBricks, SimplePackageFactory simplePackageFactory)
        {
            RefillWith(BrickCombiner.GetFor(startBricks, simplePackageFactory));
        }

        /// <summary>
        /// While the incoming sequence is being enumerated, which may be when the lazy combination
        /// actually runs, any Refresh call returns early, so filtering runs once over the finished
        /// set.
        /// </summary>
        public virtual void RefillWith(IEnumerable<IPackage> brickRows)
        {
            Refilling = true;

            AllPackages = brickRows.ToArray();

            Refilling = false;

            Refresh();
        }

        private IPackage[] GetRefreshedRows()
        {
            var states = CurrentStates;
            return AllPackages.Where(r => r.IsFulfilledBy(states)).ToArray();
        }

        public virtual void Refresh()
        {
            // Returning early keeps the previous AvailablePackages; callers must call Refresh
            // again once the hold or connection ends.
            if (FilterStateManager.Connecting || Refilling || OnHold) return;
            AvailablePackages = GetRefreshedRows();
        }
    }
}
