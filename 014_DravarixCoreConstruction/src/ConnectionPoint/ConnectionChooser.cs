/*
 * Keeps the steel package choice for one attached section meeting an owning element at a joint.
 * The constructor fills a FilterablePackageProvider from the package selector and connects it to a
 * ConnectionAnalyser through FilterStateManager; UpdateAvailablePackages runs Analyser.Apply, and
 * the other methods read AvailableUserPackages from that provider. The choosing methods pick a
 * package by reconstruction from existing fittings, by similarity to the current choice, or by the
 * selector's default, and all of them end in Choose. Choose stores the SteelBuildPackage and
 * derives CurrentContext from the analyser's pre-selection data. SelectedPackage reads through
 * BuildPackage, so a build package has to be chosen before that property is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Identification.Reconstruction;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Arrangement.Catalog;
using Dravarix.Core.Arrangement.ConnectionPoint;
using Dravarix.Core.Arrangement.Owning;
using Dravarix.Core.Arrangement.Steelwork;
using Dravarix.Core.Construction.Catalog.Combinatorics.Build;
using Dravarix.Core.Construction.Migration;
using Dravarix.Core.Data;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Construction.ConnectionPoint
{
    /// <summary>
    /// Gets all packages for a given section and finally found the chosen package for this section.
    /// </summary>
    public class ConnectionChooser : IConnectionChooser
    {
        public ISectionLike Attached { get; }
        public IJointLike Joint { get; }
        IOwning Owning { get; }
        ISteelPackageSelector PackageSelector { get; }

        ConnectionAnalyser Analyser { get; set; }
        /// <summary>
        /// Filled with every package from PackageSelector in the constructor and connected to
        /// Analyser there; its AvailablePackages backs AvailableUserPackages.
        /// </summary>
        FilterablePackageProvider<SteelPackage> Collection { get; set; }

        public ISteelBrickBuildContext CurrentContext { get; private set; }

        /// <summary>
        /// Narrows AvailableUserPackages to the packages that may be picked automatically. A
        /// package is dropped when another joint is master of the attached section and the package
        /// needs an attached sub-profile, unless it allows multi requirement and that sub-profile's
        /// blueprint equals the attached blueprint. A package is also dropped when another joint is
        /// master of the owning section and the package needs an owning sub-profile without
        /// allowing multi requirement.
        /// </summary>
        public SteelPackage[] GetAvailableAutoPackages()
        {
            var allNoAutoPackages = new HashSet<SteelPackage>();

            // The `?? true` makes a missing master count like this joint, so packages are excluded
            // only when a different joint is master. Example: a null master gives true, negated to
            // false, so nothing is excluded.
            if (!(ConstructionUdas.MasterUda(Attached).GetOrNullAfterRepair()?.Equals(Joint) ?? true))
            {
                allNoAutoPackages.UnionWith(AvailableUserPackages.Where(p => p.GetRequiredAttachedSubProfileOrNull() != null && (!p.AllowsMultiRequirement() || !((IBaseData)p.GetRequiredAttachedSubProfileOrNull()).Blueprint.Equals(Attached.Blueprint))));
            }
            if (Owning.Element is ISectionLike owningSection && !(ConstructionUdas.MasterUda(owningSection).GetOrNullAfterRepair()?.Equals(Joint) ?? true))
            {
                allNoAutoPackages.UnionWith(AvailableUserPackages.Where(p => p.GetRequiredOwningSubProfileOrNull() != null && !p.AllowsMultiRequirement()));
            }

            // When nothing was excluded, the provider's array itself is returned rather than a
            // filtered copy.
            return allNoAutoPackages.Count > 0
                ? AvailableUserPackages.Except(allNoAutoPackages).ToArray()
                : AvailableUserPackages;
        }

        public SteelPackage[] AvailableUserPackages => Collection.AvailablePackages;
        public SteelBuildPackage BuildPackage { get; protected set; }

        public SteelPackage SelectedPackage => BuildPackage.Package;
        public SmallPartSetting SelectedEndSmallPart => BuildPackage.SmallPart;

        readonly IList<IConnectionPoint> _relatedConnectionPoints = new List<IConnectionPoint>();

        public ConnectionChooser(ISectionLike attached, IJointLike joint, ISteelOwning owning, ISteelPackageSelector packageSelector)
        {
            Attached = attached;
            Joint = joint;
            Owning = owning;
            PackageSelector = packageSelector;
            Analyser = new ConnectionAnalyser(attached, owning);
            Collection = new FilterablePackageProvider<SteelPackage>();
            FilterStateManager.Connect(Collection, Analyser);
            Collection.RefillWith(PackageSelector.SteelPackages);
        }

        public void UpdateAvailablePackages()
        {
            Analyser.Apply();
        }

        /// <summary>
        /// Refreshes the available packages first, so the checks see the analyser's current state.
        /// A build is needed for any of three reasons, the last being a joint whose blueprint is
        /// not the default cutback blueprint.
        /// </summary>
        public bool RequiresBuild()
        {
            UpdateAvailablePackages();

            //Wenn das gewählte Package nicht da ist
            if (!AvailableUserPackages.Contains(SelectedPackage)) return true;

            //if owning element has changed and this is not accepted anymore, build
            if (RequiresRebuildDueToRequiredSubProfiles()) return true;

            if (!CutbackJointProvider.DefaultCutbackBlueprint.Equals(Joint.Blueprint)) return true;

            return false;
        }

        /// <summary>
        /// Checks whether the chosen package's sub-profile requirements still fit which joint is
        /// master of each section. On the attached side, a package that needs an attached
        /// sub-profile stays valid only when this joint is master (or multi requirement is allowed)
        /// and the sub-profile blueprint equals the attached blueprint. A package that needs none
        /// forces a build when this joint is master. The owning side follows the same pattern
        /// without the multi-requirement exception, and an owning section that is not usable forces
        /// a build whenever a sub-profile is required.
        /// </summary>
        public bool RequiresRebuildDueToRequiredSubProfiles()
        {
            var mJoint = ConstructionUdas.MasterUda(Attached).GetOrNullAfterRepair();

            var attachedDependency = SelectedPackage.GetRequiredAttachedSubProfileOrNull();
            if (attachedDependency != null)
            {
                // `== true` treats a null master like a different joint.
                if (mJoint?.Equals(Joint) == true || SelectedPackage.AllowsMultiRequirement())
                {
                    if (!attachedDependency.Blueprint.Equals(Attached.Blueprint)) return true;
                }
                else
                    return true;
            }
            else if (mJoint?.Equals(Joint) == true)
            {
                return true;
            }

            // ReSharper disable once MergeConditionalExpression
            var owningSection = Owning.Element as ISectionLike;

            var owningDependency = SelectedPackage.GetRequiredOwningSubProfileOrNull();
            if (owningDependency != null)
            {
                if (!owningSection.IsUsable()) return true;//since owning is a bar, we are not allowed to cut. Therefore build.
                //Owning is cuttable
                if (ConstructionUdas.MasterUda(owningSection).GetOrNullAfterRepair()?.Equals(Joint) ?? false)
                {
                    if (!owningDependency.Blueprint.Equals(owningSection.Blueprint)) return true;
                }
                else
                    return true;

            }
            else if (owningSection.IsUsable() && (ConstructionUdas.MasterUda(owningSection).GetOrNullAfterRepair()?.Equals(Joint) ?? false))
            {
                return true;//owning is bar as well, therefore requires build.
            }
            return false;
        }

        /// <summary>
        /// BuildPackage is assigned before the check, so after the exception it still holds the
        /// rejected package. Special rows pass even when they are not in the available list.
        /// </summary>
        public void Choose(SteelBuildPackage buildPackage)
        {
            BuildPackage = buildPackage;

            if (SelectedPackage == null || !AvailableUserPackages.Contains(SelectedPackage) && !SteelPackage.IsSpecialRow(SelectedPackage))
                throw new ArgumentException($"Package {SelectedPackage} is not available.");

            // The post-selection data, the package data and the context all share Analyser's
            // pre-selection data. CurrentContext is replaced on each successful call, and
            // SectionConnectionPoint passes it to the builder.
            var steelPostSelectionData = new SteelPostSelectionData(Attached, Owning, Analyser.SteelPreSelectionData, BuildPackage);
            var steelPackageData = new SteelPackageData(BuildPackage.Package, Analyser.SteelPreSelectionData, steelPostSelectionData);
            CurrentContext = new SteelBrickBuildContext(Analyser.SteelPreSelectionData, steelPostSelectionData, steelPackageData);
        }

        /// <summary>
        /// Prefers the auto package that the selector finds similar to the current selection and
        /// falls back to the selector's default. The result is applied through With on the current
        /// BuildPackage, so a build package must already be set.
        /// </summary>
        public void ChooseAnAvailablePackage()
        {
            UpdateAvailablePackages();
            SteelPackage mostSimilarPackage = null;
            if (SelectedPackage != null)
                mostSimilarPackage = PackageSelector.ChooseSimilarOrNull(GetAvailableAutoPackages(), Analyser.SteelPreSelectionData, SelectedPackage);

            if (mostSimilarPackage == null)
                mostSimilarPackage = PackageSelector.ChooseDefault(GetAvailableAutoPackages(), Analyser.SteelPreSelectionData);

            Choose(BuildPackage.With(mostSimilarPackage));
        }

        /// <summary>
        /// Unlike ChooseAnAvailablePackage, this does not refresh the available packages first.
        /// When the selector has no default, UnavailableSteelPackage.Instance is handed to Choose.
        /// </summary>
        public void ChooseDefault(bool onlyIfNothingChosen)
        {
            if (onlyIfNothingChosen && SelectedPackage != null)
                return;

            var default2 = PackageSelector.ChooseDefault(GetAvailableAutoPackages(), Analyser.SteelPreSelectionData);

            Choose(BuildPackage.With(default2 ?? UnavailableSteelPackage.Instance));
        }

        /// <summary>
        /// Builds the element list with the joint first and the fittings after it, and hands it to
        /// the joint's reconstructor together with this chooser. DefaultReconstructor, for example,
        /// calls GetDefaultReconstructedPackages. With no result, UnidentifiedSteelPackage.Instance
        /// is used, and the warning is logged only when there were fittings. With several results,
        /// they are logged and the first is taken.
        /// </summary>
        public void ChooseByReconstruct(ICollection<IAddinFittingElement> fittings)
        {
            UpdateAvailablePackages();
            IList<IAddinDesignElement> connectionElements = Enumerable.Repeat<IAddinDesignElement>(Joint, 1).Concat(fittings.Cast<IAddinDesignElement>()).ToList();

            var packages = CutbackJointReconstructor.GetReconstructor(Joint)(connectionElements, this);
            if (!packages.Any())
            {
                if (fittings.Any())
                    DravarixLog.Warning("Connection Package not found. Identified keys: " + string.Join(", ", fittings.Select(f => f.Blueprint.CatalogId).ToArray()));

                packages.Add(UnidentifiedSteelPackage.Instance);
            }
            else if (packages.Count > 1)
            {
                DravarixLog.Warning($"Multiple Connection Packages ({packages.Count}) found: {string.Join(", ", packages.Select(c => c.Id.ToString()).ToArray())}");
            }

            var steelPackage = packages.FirstOrDefault();
            var small = ReconstructSmallPart(steelPackage, fittings);

            // The cut mode comes from the joint's cutmode UDA when CutProvider knows that setting;
            // otherwise it is initialised from the attached section.
            var cutmode = CutProvider.GetSettingOrNull(ConstructionUdas.CutmodeUda(Joint).GetOrNull())
                          ?? SteelworkMigration.InitializeCutmode(Attached);

            Choose(new SteelBuildPackage(packages.FirstOrDefault(), small, cutmode));
        }

        /// <summary>
        /// Goes through the connector bricks that have a category, in package order, and returns
        /// the first active configured small part whose catalog blueprint matches the small part
        /// found for that brick. That small part is the first entry in the added-items UDA of the
        /// fitting sharing the brick's blueprint. Without such a fitting, it is the first small
        /// part named by any fitting's blueprint. Returns null for a null package or when no brick
        /// matches.
        /// </summary>
        SmallPartSetting ReconstructSmallPart(SteelPackage package, ICollection<IAddinFittingElement> fittings)
        {
            if (package == null) return null;
            foreach (var brick in package.Bricks.OfType<ConnectorBrick>())
            {
                if (brick.Category == null) continue;

                IBlueprint smallPartBlueprint;
                var fitting = fittings.OfType<IFittingLike>().FirstOrDefault(f => f.Blueprint?.Equals(brick.Data.Blueprint) ?? false);
                if (fitting == null)
                {
                    var type = fittings.Select(f => f.Blueprint.GetSmallPartOrNull()).FirstOrDefault(s => s != null);
                    if (type == null) continue;
                    smallPartBlueprint = type;
                }
                else
                {
                    var small = ConstructionUdas.AddItemsUda(fitting).Get().FirstOrDefault();
                    if (small == null) continue;
                    smallPartBlueprint = new AvevaBlueprint(small);
                }

                //Maybe a double will be bought but deleted at BrickData level
                var smallPartSetting = brick.Category.ConfiguredSmallParts.Where(c => c.Active).ToList().Where(s => smallPartBlueprint.Equals(CatalogConfiguration.GetBlueprint(s.DravarixId))).FirstOrDefault();
                if (smallPartSetting != null)
                    return smallPartSetting;
            }

            return null;
        }

        /// <summary>
        /// Builds an identifier for each element except the joint. Elements that cannot be
        /// identified are logged and left out, so the row identifier may rest on fewer elements.
        /// The second RowIdentifier argument is true only when this is not the first reconstruction
        /// and the side includes neither BatterAngle nor Shim. The result matches
        /// AvailableUserPackages by Id, so it may be empty or hold several packages.
        /// </summary>
        public ICollection<SteelPackage> GetDefaultReconstructedPackages(IList<IAddinDesignElement> connectionElements, out RowIdentifier outRowIdentifier)
        {
            IList<IIdentifier> identifiers = new List<IIdentifier>();
            foreach (var element in connectionElements)
            {
                if (element is IJointLike) continue;
                var identifier = IdentificationRegistry.GetIdentifierOrNull(element, connectionElements, Analyser.SteelPreSelectionData);
                if (identifier != null)
                    identifiers.Add(identifier);
                else
                    DravarixLog.Warning($"Cannot properly identify »{element}«.");
            }
            var rowIdentifier = new RowIdentifier(identifiers, !IsFirstReconstruction() && !Analyser.SteelPreSelectionData.Side.IsPartlyIn(ConnectionSide.BatterAngle | ConnectionSide.Shim));
            outRowIdentifier = rowIdentifier;
            return AvailableUserPackages.Where(p => Equals(p.Id, rowIdentifier)).ToList();
        }

        /// <summary>
        /// True while the joint still has the default cutback blueprint and its first design
        /// parameter array is empty.
        /// </summary>
        bool IsFirstReconstruction() => Joint?.Blueprint.Equals(CutbackJointProvider.DefaultCutbackBlueprint) == true && Joint.DesignParameter.GetAsArray(0).Length == 0;


        public Func<IProfile, IOwning, SteelPackage> GetDefaultPackageFunc { get; set; }


        SteelPackage GetFirstAvailablePackage(IProfile profile, IOwning owning)
        {
            return GetAvailableAutoPackages().FirstOrDefault() ?? UnavailableSteelPackage.Instance;
        }

        public virtual SteelPackage GetMostSimilarPackageOrNull(SteelPackage[] availableRows, SteelPackage master)
        {
            return null;
        }

        public IEnumerable<IConnectionPoint> RelatedConnectionPoints => _relatedConnectionPoints;


        /// <summary>
        /// Equals(point) compares each point with this chooser itself, so the chooser is never
        /// listed as its own related point; duplicates are skipped as well.
        /// </summary>
        public void AddRelatedPoints(params IConnectionPoint[] points)
        {
            foreach (var point in points)
            {
                if (Equals(point)) continue;
                if (_relatedConnectionPoints.Contains(point)) continue;
                _relatedConnectionPoints.Add(point);
            }
        }

        /// <summary>
        /// A point that is not in the list is only logged, so removing twice does not throw.
        /// </summary>
        public void RemoveRelatedPoints(params IConnectionPoint[] points)
        {
            foreach (var point in points)
            {
                if (_relatedConnectionPoints.Contains(point))
                    _relatedConnectionPoints.Remove(point);
                else
                    DravarixLog.Warning($"Connection point {point} could not be removed from {this}");
            }
        }

        /// <summary>
        /// Drops the row identifier that GetDefaultReconstructedPackages returns through its out
        /// parameter.
        /// </summary>
        public static Func<IList<IAddinDesignElement>, IConnectionChooser, ICollection<SteelPackage>> DefaultReconstructor { get; } = (fittings, chooser) => chooser.GetDefaultReconstructedPackages(fittings, out _);
    }
}
