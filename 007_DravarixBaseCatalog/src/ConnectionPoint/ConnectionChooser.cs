/*
 * Picks the steel connection package for one attached section element at a joint and keeps the
 * build context for that pick. The constructor links a ConnectionAnalyser, built from the attached
 * element and its owning, to a filterable package provider, then fills the provider with the
 * selector's packages. UpdateAvailablePackages runs the analyser again before the list is read.
 * ChooseAnAvailablePackage, ChooseDefault and ChooseByReconstruct pass their pick to Choose, which
 * stores a SteelBuildPackage, checks it and builds CurrentContext from the analyser's
 * pre-selection data. RequiresBuild tests the stored pick against the refreshed list, sub-profile
 * ownership and the joint blueprint.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Utils.App;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.ConnectionPoint
{
    public class ConnectionChooser : IConnectionChooser
    {
        /// <summary>
        /// Holds the other connection points linked to this one, with no duplicates and never this
        /// chooser itself, as AddRelatedPoints enforces.
        /// </summary>
        private readonly IList<IConnectionPoint> _relatedConnectionPoints = new List<IConnectionPoint>();

        public ConnectionChooser(IAddinSectionElement attached, IAddinJointElement joint, ISteelOwning owning, ISteelPackageSelector packageSelector)
        {
            Attached = attached;
            Joint = joint;
            Owning = owning;
            PackageSelector = packageSelector;
            Analyser = new ConnectionAnalyser(attached, owning);
            Collection = new FilterablePackageProvider();

            // The provider is connected to the analyser before it is filled, and it receives every
            // package the selector offers.
            FilterStateManager.Connect(Collection, Analyser);
            Collection.RefillWith(PackageSelector.SteelPackages);
        }

        public IAddinSectionElement Attached { get; }

        public IAddinJointElement Joint { get; }

        private IOwning Owning { get; }

        private ISteelPackageSelector PackageSelector { get; }

        public ConnectionAnalyser Analyser { get; }

        private FilterablePackageProvider Collection { get; }

        public ISteelBrickBuildContext CurrentContext { get; private set; }

        public SteelBuildPackage BuildPackage { get; protected set; }

        public IPackage[] AvailableUserPackages => Collection.AvailablePackages;

        public IPackage SelectedPackage => BuildPackage.Package;

        public SmallPartSetting SelectedEndSmallPart => BuildPackage.SmallPart;

        /// <summary>
        /// Starts from AvailableUserPackages and hides rows that would claim a sub-profile already
        /// mastered by another joint. If nothing is hidden, the same array is returned rather than
        /// a copy.
        /// </summary>
        public IPackage[] GetAvailableAutoPackages()
        {
            var hiddenRows = new HashSet<IPackage>();

            // A null master joint makes the test false, so nothing is hidden. Only an attached
            // element mastered by a different joint hides packages here.
            if (!(Attached.MasterJointOrNull?.Equals(Joint) ?? true))
            {
                hiddenRows.UnionWith(AvailableUserPackages.Where(p =>
                {
                    var requirement = p.GetRequiredAttachedSubProfileOrNull();
                    // Example: the attached element is mastered by joint J2, and package P
                    // requires an attached sub-profile with blueprint B. P stays only if it allows
                    // multi requirement and Attached.Blueprint equals B. Otherwise it is hidden.
                    return requirement != null && (!p.AllowsMultiRequirement() || !requirement.Blueprint.Equals(Attached.Blueprint));
                }));
            }

            if(Owning.Element is IAddinSectionElement owning)
            {
                // For the owning side, any package that needs an owning sub-profile and does not
                // allow multi requirement is hidden. The blueprint is not compared.
                if (!(owning.MasterJointOrNull?.Equals(Joint) ?? true))
                {
                    hiddenRows.UnionWith(AvailableUserPackages.Where(p =>
                    {
                        return p.GetRequiredOwningSubProfileOrNull() != null && !p.AllowsMultiRequirement();
                    }));
                }
            }

            if (hiddenRows.Count > 0)
            {
                // Except also drops duplicate packages from the result.
                return AvailableUserPackages.Except(hiddenRows).ToArray();
            }

            return AvailableUserPackages;
        }

        public void UpdateAvailablePackages()
        {
            Analyser.Apply();
        }

        /// <summary>
        /// SelectedPackage reads through BuildPackage, so a build package must already have been
        /// chosen before this is called.
        /// </summary>
        public bool RequiresBuild()
        {
            UpdateAvailablePackages();

            if (!AvailableUserPackages.Contains(SelectedPackage))
            {
                return true;
            }

            if (RequiresRebuildDueToRequiredSubProfiles())
            {
                return true;
            }

            // Any joint whose blueprint differs from the default cutback blueprint always reports
            // that a build is needed.
            if (!CutbackJointProvider.DefaultCutbackBlueprint.Equals(Joint.Blueprint))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks whether the selected package's sub-profile needs match which joint masters the
        /// attached and owning elements. It returns true on the first mismatch.
        /// </summary>
        public bool RequiresRebuildDueToRequiredSubProfiles()
        {
            var masterJoint = Attached.MasterJointOrNull;

            var requirementForAttached = SelectedPackage.GetRequiredAttachedSubProfileOrNull();
            if (requirementForAttached != null)
            {
                // A required attached sub-profile is acceptable when this joint masters the
                // attached element or the package allows multi requirement, but only if the
                // blueprints match. In every other case a rebuild is needed.
                if ((masterJoint != null && masterJoint.Equals(Joint)) || SelectedPackage.AllowsMultiRequirement())
                {
                    if (!requirementForAttached.Blueprint.Equals(Attached.Blueprint))
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else if (masterJoint != null && masterJoint.Equals(Joint))
            {
                return true;
            }

            // This is null when the owning element is not a section element. It is then passed
            // straight to IsUsable.
            var owning = Owning.Element as IAddinSectionElement;

            var requirementForOwning = SelectedPackage.GetRequiredOwningSubProfileOrNull();
            if (requirementForOwning != null)
            {
                if (!owning.IsUsable())
                {
                    return true;
                }

                // The owning side follows the same pattern as the attached side, except that multi
                // requirement is not considered. This joint must master the owning element.
                if (owning.MasterJointOrNull?.Equals(Joint) ?? false)
                {
                    if (!requirementForOwning.Blueprint.Equals(owning.Blueprint))
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else if (owning.IsUsable())
            {
                if (owning.MasterJointOrNull?.Equals(Joint) ?? false)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// BuildPackage is assigned before the check, so it already holds the rejected value when
        /// the exception is thrown. Special rows pass even when they are missing from the available
        /// list.
        /// </summary>
        public void Choose(SteelBuildPackage buildPackage)
        {
            BuildPackage = buildPackage;

            if (SelectedPackage == null || (!AvailableUserPackages.Contains(SelectedPackage) && !SteelPackage.IsSpecialRow(SelectedPackage)))
            {
                throw new ArgumentException($"Package {SelectedPackage} is not available.");
            }

            // The post-selection data, package data and context all share the analyser's current
            // pre-selection data. This is why callers refresh the analyser before choosing.
            var postSelectionData = new SteelPostSelectionData(Attached, Owning, Analyser.SteelPreSelectionData, BuildPackage);
            var packageData = new SteelPackageData(BuildPackage.Package, Analyser.SteelPreSelectionData, postSelectionData);
            CurrentContext = new SteelBrickBuildContext(Analyser.SteelPreSelectionData, postSelectionData, packageData);
        }

        public void ChooseAnAvailablePackage()
        {
            UpdateAvailablePackages();

            IPackage selected = null;

            // An existing pick is replaced by the most similar auto package if one exists.
            // Otherwise the selector's default is used.
            if (SelectedPackage != null)
            {
                selected = PackageSelector.ChooseSimilarOrNull(GetAvailableAutoPackages(), Analyser.SteelPreSelectionData, SelectedPackage);
            }

            if (selected == null)
            {
                selected = PackageSelector.ChooseDefault(GetAvailableAutoPackages(), Analyser.SteelPreSelectionData);
            }

            Choose(BuildPackage.With(selected));
        }

        /// <summary>
        /// Unlike ChooseAnAvailablePackage, this does not refresh the analyser. A null default is
        /// replaced by UnavailableSteelPackage.Instance.
        /// </summary>
        public void ChooseDefault(bool onlyIfNothingChosen)
        {
            if (onlyIfNothingChosen && SelectedPackage != null)
            {
                return;
            }

            var selected = PackageSelector.ChooseDefault(GetAvailableAutoPackages(), Analyser.SteelPreSelectionData) ?? UnavailableSteelPackage.Instance;
            Choose(BuildPackage.With(selected));
        }

        /// <summary>
        /// Rebuilds the pick from existing model elements. The joint-specific reconstructor from
        /// CatalogConfiguration matches packages against the joint and its fittings.
        /// </summary>
        public void ChooseByReconstruct(ICollection<IAddinFittingElement> fittings)
        {
            UpdateAvailablePackages();

            // Example: for fittings F1 and F2 the keys are [Joint, F1, F2], with the joint always
            // first.
            IList<IAddinDesignElement> keys = Enumerable.Repeat((IAddinDesignElement)Joint, 1).Concat(fittings).ToList();

            var packages = CatalogConfiguration.GetJointReconstructorFunc(Joint)(keys, this);

            // The reconstructor's result must accept Add, because an empty result gets the
            // UnidentifiedSteelPackage placeholder. The warning is only logged when fittings were
            // given.
            if (!packages.Any())
            {
                if (fittings.Any())
                {
                    DravarixLog.Warning("Connection Package not found. Identified keys: " + string.Join(", ", fittings.Select(f => f.Blueprint.CatalogId).ToArray()));
                }

                packages.Add(UnidentifiedSteelPackage.Instance);
            }
            else if (packages.Count > 1)
            {
                DravarixLog.Warning($"Multiple Connection Packages ({packages.Count}) found: " + string.Join(", ", packages.Select(c => c.Id.ToString()).ToArray()));
            }

            // When several packages match, the first one is used after the warning.
            var package = packages.FirstOrDefault();
            var smallPartSetting = ReconstructSmallPart(package, fittings);

            var cutSetting = CatalogConfiguration.GetCutSetting(Joint, Attached);

            Choose(new SteelBuildPackage(packages.FirstOrDefault(), smallPartSetting, cutSetting));
        }

        /// <summary>
        /// Returns the first small-part setting found across the package's ConnectorBricks that
        /// have a category, or null. Bricks with no matching small-part blueprint are skipped.
        /// </summary>
        private SmallPartSetting ReconstructSmallPart(IPackage package, ICollection<IAddinFittingElement> fittings)
        {
            if (package == null)
            {
                return null;
            }

            foreach (var brick in package.Bricks.OfType<ConnectorBrick>())
            {
                if (brick.Category != null)
                {
                    IBlueprint smallPartBlueprint;
                    // A fitting whose blueprint equals the brick's gives its first additional
                    // blueprint. Without such a fitting, the first small part derived from any
                    // fitting's blueprint is used.
                    var fitting = fittings.FirstOrDefault(f => f.Blueprint?.Equals(brick.Data.Blueprint) ?? false);
                    if (fitting == null)
                    {
                        smallPartBlueprint = fittings.Select(f => f.Blueprint.GetSmallPartOrNull()).Where(s => s != null).FirstOrDefault();
                        if (smallPartBlueprint == null)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        smallPartBlueprint = fitting.AdditionalBlueprints.FirstOrDefault();
                        if (smallPartBlueprint == null)
                        {
                            continue;
                        }
                    }

                    SmallPartSetting smallPartSetting = null;
                    if (CatalogFeatures.UseFlexibleSmallParts)
                    {
                        // In flexible mode, only active configured small parts of the brick's
                        // category are checked. The first one whose DravarixId maps to the found
                        // blueprint is taken.
                        smallPartSetting = brick.Category.ConfiguredSmallParts.Where(c => c.Active).ToList().FirstOrDefault(s => smallPartBlueprint.Equals(CatalogConfiguration.GetBlueprint(s.DravarixId)));
                    }
                    else
                    {
                        // Otherwise, registry data for the blueprint gives a default setting. A
                        // blueprint missing from the registry leaves the setting null, and the
                        // next brick is tried.
                        var data = SmallPartsRegistry.GetDataOrNull(smallPartBlueprint);
                        if (data != null)
                        {
                            smallPartSetting = SmallPartSetting.GetOrCreateDefault(data);
                        }
                    }

                    if (smallPartSetting != null)
                    {
                        return smallPartSetting;
                    }
                }
            }
            return null;
        }

        private bool IsFirstReconstruction()
        {
            return (Joint?.Blueprint.Equals(CutbackJointProvider.DefaultCutbackBlueprint) ?? false)
                && Joint.DesignParameter.Count == 0;
        }

        public Func<IProfile, IOwning, IPackage> GetDefaultPackageFunc { get; set; }

        private IPackage GetFirstAvailablePackage(IProfile profile, IOwning owning)
        {
            return GetAvailableAutoPackages().FirstOrDefault() ?? UnavailableSteelPackage.Instance;
        }

        /// <summary>
        /// The base implementation always returns null.
        /// </summary>
        public virtual IPackage GetMostSimilarPackageOrNull(IPackage[] availableRows, IPackage master)
        {
            return null;
        }

        public IEnumerable<IConnectionPoint> RelatedConnectionPoints => _relatedConnectionPoints;

        public void AddRelatedPoints(params IConnectionPoint[] points)
        {
            foreach (var point in points)
            {
                // Both this chooser itself and points already in the list are ignored.
                if (!this.Equals(point) && !_relatedConnectionPoints.Contains(point))
                    _relatedConnectionPoints.Add(point);
            }
        }

        public void RemoveRelatedPoints(params IConnectionPoint[] points)
        {
            foreach (var point in points)
            {
                // A point not in the list is logged as a warning instead of throwing.
                if (_relatedConnectionPoints.Contains(point))
                    _relatedConnectionPoints.Remove(point);
                else
                {
                    DravarixLog.Warning($"Connection point {point} could not be removed from {this}");
                }
            }
        }
    }
}
