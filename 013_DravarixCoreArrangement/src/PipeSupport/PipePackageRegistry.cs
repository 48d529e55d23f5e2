/*
 * Holds the process-wide array of filterable pipe packages and offers a package provider whose
 * filter states are fixed to a single package. InitializeWith refills the provider with every
 * registered package and picks the one whose Id equals the given row identifier, or else the
 * fallback. It then connects a fixed states provider built from that package to the filter state
 * manager.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Core.Arrangement.Combinatorics;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    public static class PipePackageRegistry
    {
        /// <summary>
        /// Stays null until SetPackages is called, which InitializeWith needs first; SetPackages
        /// stores a copy as an array.
        /// </summary>
        public static PipePackage[] AllFilterablePackages { get; private set; }

        public static void SetPackages(IEnumerable<PipePackage> filterablePackages)
            => AllFilterablePackages = filterablePackages.ToArray();
    }

    public sealed class FixedPipePackageProvider : FilterablePackageProvider<PipePackage>, IPipePackageProvider
    {
        private IPackage? FallbackPackageOrNull { get; }

        public FixedPipePackageProvider(IPackage? fallbackPackage = null)
        {
            FallbackPackageOrNull = fallbackPackage;
        }

        public void InitializeWith(RowIdentifier rowIdentifier)
        {
            RefillWith(PipePackageRegistry.AllFilterablePackages);
            var statesProvider = new FixedStatesProvider(
                PipePackageRegistry.AllFilterablePackages.FirstOrDefault(p => p.Id.Equals(rowIdentifier))
                ?? FallbackPackageOrNull);
            FilterStateManager.Connect(this, statesProvider);
        }
    }
}
