/*
 * Picks the pipe support package for one pipe point from the packages its provider offers. It
 * remembers the last normal (non-special) pick, so a null or special pick can fall back to it. The
 * constructor creates an analyser and hands it to FilterStateManager in place of any analyser
 * already among the provider's state providers; Deactivate removes it again.
 * ChooseAnAvailablePackage and ChooseByReconstruct first refresh the analyser's states. Choose
 * then checks the package against availability and soft requirements, falls back to the most
 * similar package or the default one, and builds CurrentContext from the analyser's pre-selection
 * data and the resulting selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Utils;

namespace Dravarix.Base.Catalog.PipeSupport
{
    public class PipeSupportChooser : IPipeSupportChooser
    {
        public PipeSupportChooser(IPipePoint pipePoint, IPipeOwning owning, IPipePackageProvider packageProvider)
        {
            PipePoint = pipePoint;
            Owning = owning;
            PackageProvider = packageProvider;
            // Only the package provider's state providers that implement IGuiStatesProvider feed
            // GUI states into the analyser.
            Analyser = new PipeSupportAnalyser(pipePoint, owning, PackageProvider.StatesProviders.OfType<IGuiStatesProvider>());
            FilterStateManager.Replace(PackageProvider,
                PackageProvider.StatesProviders.OfType<PipeSupportAnalyser>().Cast<IStatesProvider>().ToList(), Analyser);
            // By default the fallback is the first available package whose soft requirements hold;
            // callers can replace GetDefaultPackageFunc with their own rule.
            GetDefaultPackageFunc = GetFirstAvailablePackage;
        }

        private IPipePoint PipePoint { get; }
        private IPipeOwning Owning { get; }
        private PipeSupportAnalyser Analyser { get; }
        private IPipePackageProvider PackageProvider { get; }
        public IPipeSupportBuildContext CurrentContext { get; private set; }
        /// <summary>
        /// Most recent selection that was neither null nor special; the setter of SelectedPackage
        /// falls back to it.
        /// </summary>
        private IPackage LastNormalPackage { get; set; }

        public IEnumerable<IPackage> AvailablePackages => PackageProvider.AvailablePackages;

        public IPackage SelectedPackage
        {
            get { return PackageProvider.SelectedPackage; }
            protected set {
                // A null value always falls back to LastNormalPackage, which may itself be null. A
                // special value falls back only when a last normal package exists and
                // RemoveOnInvalidConfig is off; with that flag on, a special package is stored as
                // given.
                if (value == null || PipePackage.IsSpecial(value) && LastNormalPackage != null && !CatalogFeatures.RemoveOnInvalidConfig) {
                    PackageProvider.SelectedPackage = LastNormalPackage;
                    return;
                }

                PackageProvider.SelectedPackage = value;
            }
        }

        public void Deactivate()
        {
            FilterStateManager.Replace(PackageProvider,
                PackageProvider.StatesProviders.OfType<PipeSupportAnalyser>().Cast<IStatesProvider>().ToList(), null);
        }

        /// <summary>
        /// Collects scene data that is variable by user input after the selection of geometry, e.g. GUI states, PSC, etc, and applies or refreshes filter states, which trigger the recalculation of the current PCC via the IS. 
        /// </summary>
        public void UpdateAvailablePackages()
        {
            Analyser.Apply();
        }

        public bool RequiresBuild()
        {
            UpdateAvailablePackages();

            if (!AvailablePackages.Contains(SelectedPackage))
                return true;

            return false;
        }

        /// <summary>
        /// Chooses a pipe package.
        /// </summary>
        public void Choose(IPackage package, bool allowSimilarOrDefault)
        {
            // is chosen package allowed?
            var checkedPackage = package;
            // When the package is not allowed and fallback is permitted, try the most similar
            // selectable package; this can return null.
            if (!IsAllowedPackage(checkedPackage) && allowSimilarOrDefault) {
                // not allowed, use similar or default
                checkedPackage = GetMostSimilarPackageOrNull(AvailablePackages.ToArray(), package);
            }

            // if no similar, get the default package
            if (!IsAllowedPackage(checkedPackage) && allowSimilarOrDefault) {
                checkedPackage = GetDefaultPackage();
            }

            // chosen?
            if (checkedPackage != null && !PipePackage.IsSpecial(checkedPackage)) {
                LastNormalPackage = checkedPackage;
                SelectedPackage = checkedPackage;
            }
            else if (SelectedPackage == null || CatalogFeatures.RemoveOnInvalidConfig) {
                SelectedPackage = checkedPackage;
            }

            // The context is rebuilt on every call from whatever ends up selected, even when the
            // selection did not change.
            IPipePackageData packageData = new PipePackageData(SelectedPackage);
            IPipePostSelectionData postSelectionData = new PipePostSelectionData(PipePoint, Owning,
                Analyser.PipePreSelectionData, packageData);

            CurrentContext = new PipeSupportBuildContext(Analyser.PipePreSelectionData, postSelectionData, packageData);
        }

        private bool IsAllowedPackage(IPackage package)
        {
            // Special packages count as allowed even when they are not available. Any other
            // package must be available and must meet every soft requirement against the
            // analyser's current states.
            return package != null
                   && (AvailablePackages.Contains(package) && package.SoftRequirements.All(r => r.IsFulfilledBy(Analyser.States))
                       || PipePackage.IsSpecial(package));
        }

        public void ChooseAnAvailablePackage()
        {
            UpdateAvailablePackages();

            IPackage package = null;
            // Prefer the current normal selection, then the last normal one. If both are missing
            // or special, Choose receives null, finds no similar package and uses the default.
            if (SelectedPackage != null && !PipePackage.IsSpecial(SelectedPackage)) {
                package = SelectedPackage;
            }
            else if (LastNormalPackage != null && !PipePackage.IsSpecial(LastNormalPackage)) {
                package = LastNormalPackage;
            }

            Choose(package, true);
        }

        public void ChooseByReconstruct()
        {
            // The provider is initialised with the identifier stored on the pipe point before the
            // states are refreshed. Available packages whose Id equals that identifier are the
            // candidates.
            RowIdentifier pipePointId = PipePoint.GetIdOrNull();
            PackageProvider.InitializeWith(pipePointId);

            UpdateAvailablePackages();
            var packagesToChoose = AvailablePackages.Where(p => p.Id.Equals(pipePointId)).ToList();

            if (!packagesToChoose.Any()) {
                // With no match, the selection is cleared first. LastNormalPackage is then looked
                // up among the provider's packages and after that among the registry's filterable
                // packages, and a warning is logged if neither has it.
                if (pipePointId != null) {
                    SelectedPackage = null;

                    var creationPackage = PackageProvider.AllPackages.FirstOrDefault(p => p.Id.Equals(pipePointId));
                    if (creationPackage != null) {
                        LastNormalPackage = creationPackage;
                    }
                    else {
                        var filterablePackage = PipePackageRegistry.AllFilterablePackages.FirstOrDefault(p => p.Id.Equals(pipePointId));
                        if (filterablePackage != null) {
                            LastNormalPackage = filterablePackage;
                        }
                        else {
                            DravarixLog.Warning($"Connection Package not found. Identified keys: {pipePointId.Keys}");
                        }
                    }
                }
                packagesToChoose.Add(UnidentifiedPipePackage.Instance);
            }
            else if (packagesToChoose.Count > 1) {
                DravarixLog.Warning($"Multiple Connection Packages ({packagesToChoose.Count}) found for {pipePointId}.");
            }

            // With several matches the first one is taken. Passing false for allowSimilarOrDefault
            // keeps the identified package even when its soft requirements fail.
            Choose(packagesToChoose.FirstOrDefault(), false);
        }

        #region GetDefaultPackage

        /// <summary>
        /// A func that generates a default package, depending on current states of a built connection
        /// </summary>
        public Func<IPipePoint, IOwning, IPackage> GetDefaultPackageFunc { get; set; }

        private IPackage GetDefaultPackage()
        {
            return GetDefaultPackageFunc(PipePoint, Owning);
        }

        private IPackage GetFirstAvailablePackage(IPipePoint pipePoint, IOwning owning)
        {
            // Three levels: the first available package meeting all soft requirements; otherwise
            // the one with the smallest summed support height difference; otherwise the
            // unavailable placeholder. For example, differences of 30 and 12 pick the second
            // package.
            return AvailablePackages.FirstOrDefault(b => b.SoftRequirements.All(r => r.IsFulfilledBy(Analyser.States)))
                   ?? AvailablePackages.MinimumBy(p => p.SoftRequirements.OfType<ISupportHeightRequirement>().Sum(r => r.GetDiffFor(Analyser.States)))
                   ?? UnavailablePipePackage.Instance;
        }

        #endregion GetDefaultPackage

        #region Most similar supports method

        public virtual IPackage GetMostSimilarPackageOrNull(IPackage[] availableRows, IPackage master)
        {
            // A null master or missing analyser states yield null, so Choose moves on to the
            // default package.
            if (master == null)
                return null;

            if (Analyser?.States == null)
                return null;

            // Only non-null rows whose soft requirements all hold are candidates. The search
            // widens from the master itself to the same Id, then the same family, then a relative
            // family, and takes the first hit in array order at each level.
            var selectableRows = availableRows.Where(b => b != null)
                                              .Where(b => b.SoftRequirements.All(r => r.IsFulfilledBy(Analyser.States))).ToArray();

            // if the master itself is selectable, use it
            if (selectableRows.Contains(master))
                return master;

            // find a package with the same Identifier
            return selectableRows.FirstOrDefault(s => s.Id.Equals(master.Id))

                   // find a package in the same family
                   ?? selectableRows.FirstOrDefault(s => s.Family.Equals(master.Family))

                   // find a package in a relative family
                   ?? selectableRows.FirstOrDefault(s => s.Family.IsRelativeOf(master.Family));
        }

        #endregion Most similar supports method
    }
}
