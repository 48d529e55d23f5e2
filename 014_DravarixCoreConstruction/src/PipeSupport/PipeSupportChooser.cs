/*
 * Picks the pipe support package for one pipe point from the packages that a provider currently
 * makes available. The constructor registers its own analyser with FilterStateManager in place of
 * earlier analysers on that provider, and Deactivate removes it again. Analyser.Apply refreshes
 * the available set. Choose resolves a package with optional fallbacks, stores it through the
 * SelectedPackage setter, and always rebuilds CurrentContext from the analyser's pre-selection
 * data. LastNormalPackage remembers the latest non-special package, so null or special selections
 * can fall back to it.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.PipeSupport;

using Dravarix.Base.Utils.App;
using Dravarix.Base.Catalog.Configuration.Useless;
using System;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;

using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Catalog.PipeSupport.Combination;
using Dravarix.Core.Arrangement.Owning;
using Dravarix.Core.Arrangement.PipeSupport;
using System.Collections.Generic;
using Dravarix.Base.Catalog.PipeSupport.Combination.Constraints;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Construction.PipeSupport
{
    public class PipeSupportChooser : IPipeSupportChooser
    {
        private IPipePoint PipePoint { get; }

        private IPipeOwning Owning { get; }

        private PipeSupportAnalyser Analyser { get; }

        private IPipePackageProvider PackageProvider { get; }



        public IPipeSupportBuildContext CurrentContext { get; private set; }

        public IEnumerable<PipePackage> AvailablePackages => PackageProvider.AvailablePackages;

        public PipePackage SelectedPackage { 
            get => PackageProvider.SelectedPackage;
            protected set
            {

                // A null or special package is replaced by the remembered normal package when
                // there is one. Setting null with nothing remembered clears the selection.
                if (value == null || (PipePackage.IsSpecial(value) && LastNormalPackage != null)) {
                    PackageProvider.SelectedPackage = LastNormalPackage;
                    return;
                }
                PackageProvider.SelectedPackage = value;
            }
        }

        /// <summary>
        /// Set only in Choose and ChooseByReconstruct, and only to non-null packages.
        /// </summary>
        private PipePackage LastNormalPackage { get; set; }

        public PipeSupportChooser(IPipePoint pipePoint, IPipeOwning owning, IPipePackageProvider packageProvider)
        {
            
            PipePoint = pipePoint;
            Owning = owning;
            PackageProvider = packageProvider;


            Analyser = new PipeSupportAnalyser(pipePoint, owning, packageProvider.StatesProviders.OfType<IGuiStatesProvider>()); 


            // Swaps any PipeSupportAnalyser already registered as a states provider for this
            // chooser's analyser; Deactivate makes the same swap with null.
            FilterStateManager.Replace(PackageProvider, packageProvider.StatesProviders.OfType<PipeSupportAnalyser>().Cast<IStatesProvider>().ToList(), Analyser);
            // Public and replaceable; GetDefaultPackage calls it without a null check.
            GetDefaultPackageFunc = GetFirstAvailablePackage;
        }

        public void Deactivate()
        {
            FilterStateManager.Replace(PackageProvider, PackageProvider.StatesProviders.OfType<PipeSupportAnalyser>().Cast<IStatesProvider>().ToList(), null);
        }



        public void UpdateAvailablePackages()
        {
            Analyser.Apply();
        }

        /// <summary>
        /// Refreshes the available set first, so the answer reflects the current analyser states.
        /// </summary>
        public bool RequiresBuild()
        {
            UpdateAvailablePackages();
            if (AvailablePackages.Contains(SelectedPackage))
            {
                return false;
            }

            return true;
        }

        public void Choose(PipePackage package, bool allowSimilarOrDefault)
        {
            PipePackage nextPackage = package;

            // The fallbacks run in order (most similar, then default) and only when
            // allowSimilarOrDefault is set; each one runs only if the previous result is still not
            // allowed.
            if (!IsAllowedPackage(nextPackage) && allowSimilarOrDefault)
            {
                nextPackage = GetMostSimilarPackageOrNull(AvailablePackages.ToArray(), package);
            }

            if (!IsAllowedPackage(nextPackage) && allowSimilarOrDefault)
            {
                nextPackage = GetDefaultPackage();
            }

            // A special package, or a package that is still not allowed, takes effect only when
            // nothing is selected; the setter may then redirect it.
            if (SelectedPackage == null)
            {
                SelectedPackage = nextPackage;
            }

            if (nextPackage != null && !PipePackage.IsSpecial(nextPackage))
            {
                LastNormalPackage = nextPackage;
                SelectedPackage = nextPackage;
            }

            // The context is rebuilt on every call, even when the selection did not change.
            IPipePackageData packageData = new PipePackageData(SelectedPackage);
            IPipePostSelectionData postSelectionData = new PipePostSelectionData(PipePoint, Owning, Analyser.PipePreSelectionData, packageData);
            CurrentContext = new PipeSupportBuildContext(Analyser.PipePreSelectionData, postSelectionData, packageData);
        }

        private bool IsAllowedPackage(PipePackage package)
        {
            if (package == null)
            {
                return false;
            }
            // Special packages pass whether or not they are available. Others must be available
            // and meet all soft requirements under the current analyser states.
            return (AvailablePackages.Contains(package) && package.SoftRequirements.All(r => r.IsFulfilledBy(Analyser.States))) || PipePackage.IsSpecial(package);
        }

        /// <summary>
        /// Refreshes, prefers the remembered normal package over a null or special selection, and
        /// chooses with fallbacks enabled.
        /// </summary>
        public void ChooseAnAvailablePackage()
        {
            UpdateAvailablePackages();
            PipePackage selectedPackage = SelectedPackage;
            if(selectedPackage == null || PipePackage.IsSpecial(selectedPackage))
            {
                if(LastNormalPackage != null)
                {
                    selectedPackage = LastNormalPackage;
                }
            }
            Choose(selectedPackage, true);

        }

        /// <summary>
        /// Restores the selection from the pipe point's stored id, matching available packages by
        /// Id equality.
        /// </summary>
        public void ChooseByReconstruct()
        {
            RowIdentifier pipePointId = PipePoint.GetIdOrNull();

            PackageProvider.InitializeWith(pipePointId);
            UpdateAvailablePackages();

            List<PipePackage> packages = AvailablePackages.Where(p => p.Id.Equals(pipePointId)).ToList();
            

            // With no match, the selection goes through the setter as null. The package with that
            // id is looked up in AllPackages, then in the registry, to remember as the normal
            // package; if neither has it, a warning is logged. The unidentified placeholder is
            // then chosen.
            if (!packages.Any())
            {
                if (pipePointId != null)
                {
                    SelectedPackage = null;
                    PipePackage test = PackageProvider.AllPackages.FirstOrDefault(p => p.Id.Equals(pipePointId));
                    if (test != null)
                    {
                        LastNormalPackage = test;
                    }
                    else
                    {
                        PipePackage test2 = PipePackageRegistry.AllFilterablePackages.FirstOrDefault(p => p.Id.Equals(pipePointId));
                        if (test2 != null)
                        {
                            LastNormalPackage = test2;
                        }
                        else
                        {
                            DravarixLog.Warning($"Connection Package not found. Identified keys: {pipePointId.Keys}");
                        }
                    }
                }

                packages.Add(UnidentifiedPipePackage.Instance);
            }
            else if (packages.Count > 1)
            {
                // With several matches only a warning is logged; the first match is used.
                DravarixLog.Warning($"Multiple Connection Packages ({packages.Count}) found for {pipePointId}.");
            }

            // Fallbacks are off, so the reconstructed or placeholder package is not swapped for a
            // similar or default one.
            Choose(packages.FirstOrDefault(), false);

        }





        public Func<IPipePoint, IOwning, PipePackage> GetDefaultPackageFunc { get; set; }

        private PipePackage GetDefaultPackage()
        {
            return GetDefaultPackageFunc(PipePoint, Owning);
        }

        /// <summary>
        /// First tries an available package meeting all soft requirements, then any available
        /// package, then the unavailable placeholder, so this default is never null.
        /// </summary>
        private PipePackage GetFirstAvailablePackage(IPipePoint pipePoint, IOwning owning)
        {
            return AvailablePackages.FirstOrDefault(b => b.SoftRequirements.All(r => r.IsFulfilledBy(Analyser.States)))
                ?? AvailablePackages.FirstOrDefault()
                ?? UnavailablePipePackage.Instance;
        }

        /// <summary>
        /// Returns null for a null master or when the analyser has no states. Otherwise it searches
        /// only packages that meet all soft requirements: the master itself, then the same Id, then
        /// the same Family, then a related family.
        /// </summary>
        public virtual PipePackage GetMostSimilarPackageOrNull(PipePackage[] availableRows, PipePackage master)
        {
            if (master == null)
            {
                return null;
            }

            if(Analyser?.States == null)
            {
                return null;
            }

            PipePackage[] acceptableRows = availableRows
                .Where(b => b?.SoftRequirements.All(r => r.IsFulfilledBy(Analyser.States)) ?? false)
                .ToArray();

            if (acceptableRows.Contains(master))
            {
                return master;
            }

            return acceptableRows.FirstOrDefault(s => s.Id.Equals(master.Id))
                ?? acceptableRows.FirstOrDefault(s => s.Family.Equals(master.Family))
                ?? acceptableRows.FirstOrDefault(s => s.Family.IsRelativeOf(master.Family));
        }
    }
}
