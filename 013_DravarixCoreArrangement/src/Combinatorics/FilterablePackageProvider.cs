using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Core.Arrangement.Combinatorics
{
    /// <summary>
    /// Filters an <see cref="IPackage"/> provider by state and gets all currently <see cref="AvailablePackages"/> eligible for running.
    /// <seealso cref="IStatesCollector"/> is used to get <see cref="StatesProviders"/> states as a collection.
    /// </summary>
    /// <typeparam name="T">The type of the internal chains.</typeparam>
    public class FilterablePackageProvider<T> : IFilterablePackageProvider<T> where T : IPackage
    {
        /// <summary>
        /// Optional file name for a log file.
        /// </summary>
        public string LogFileName { get; set; }

        /// <summary>
        /// Gets the brick run configurations that are available for this <seealso cref="IPackageProvider{T}"/>.
        /// </summary>
        public T[] AvailablePackages { get; private set; }

        /// <summary>
        /// The state collectors that use this instance for filtering.
        /// </summary>
        public ICollection<IStatesProvider> StatesProviders { get; } = new HashSet<IStatesProvider>();

        /// <summary>
        /// Gets all <see cref="IPackage"/> of this <see cref="FilterablePackageProvider{T}"/>.
        /// </summary>
        public T[] AllPackages { get; private set; } = new T[0];
        

        /// <summary>
        /// Create a new provider for pipe supports.
        /// </summary>
        public FilterablePackageProvider()
        {
            // Starts with empty arrays rather than null, so callers can read AvailablePackages
            // before the first refill.
            Refilling = false;
            AvailablePackages = new T[0];
        }

        /// Indicates that <see cref="RefillWith(IEnumerable{T})"/> is active.
        protected bool Refilling { get; set; }

        /// <summary>
        /// Refills this instance with brick combinations calculated from the given bricks.
        /// </summary>
        /// <param name="startBricks">Bricks to calculate the combinations from.</param>
        /// <param name="simplePackageFactory">Factory function for <typeparamref name="T"/> from a running brick sequence.</param>
        public void RefillWith(IEnumerable<IBrick> startBricks, SimplePackageFactory<T> simplePackageFactory)
        {
            RefillWith(BrickCombiner.GetFor(startBricks, simplePackageFactory));
        }

        /// <summary>
        /// Refills this instance with the provided brick rows.
        /// </summary>
        /// <param name="brickRows">Brick run configurations to refill this instance with.</param>
        public virtual void RefillWith(IEnumerable<T> brickRows)
        {
            // While Refilling is set, any Refresh triggered during the ToArray enumeration returns
            // early and does not filter half-assigned packages.
            Refilling = true;
            AllPackages = brickRows.ToArray();
            // The flag must be cleared before Refresh, or the final Refresh would be skipped as
            // well.
            Refilling = false;
            Refresh();
        }

        /// <summary>
        /// Gets currently available brick run configurations (filtered by states).
        /// </summary>
        /// <returns>Brick run configurations matching states.</returns>
        private T[] GetRefreshedRows()
        {
            // CurrentStates builds a new set on every read, so it is taken once here and not once
            // per package.
            StateSet states = CurrentStates;
            return AllPackages.Where(p => states.IsSatisfiedBy(p.EnabledStates, true)).ToArray();
        }

        /// <summary>
        /// Update available brick run configurations.
        /// </summary>
        /// <remarks>
        /// Refresh can be prevented during execution of <see cref="RefillWith(IEnumerable{T})"/>.
        /// </remarks>
        public virtual void Refresh()
        {
            // When connecting, refilling or on hold, the previous AvailablePackages stay as they
            // are, with no change and no error.
            if (FilterStateManager.Connecting || Refilling || OnHold)
            {
                return;
            }
            AvailablePackages = GetRefreshedRows();
        }

        /// <summary>
        /// Gets the current states from all <see cref="StatesProviders"/>.
        /// </summary>
        public StateSet CurrentStates
        {
            get
            {
                // The states of every provider are merged into one fresh set. With no providers
                // the set stays empty.
                StateSet subset = new StateSet();
                foreach (IStatesProvider addIn in StatesProviders)
                {
                    subset.Add(addIn.States);
                }
                return subset;
            }
        }

        /// <summary>
        /// Temporarily prevent updating the <see cref="AvailablePackages"/>.
        /// </summary>
        public bool OnHold { get; set; }

        /// <summary>
        /// The pipe support that is selected by the user for execution.
        /// </summary>
        public T SelectedPackage { get; set; }
    }
}
