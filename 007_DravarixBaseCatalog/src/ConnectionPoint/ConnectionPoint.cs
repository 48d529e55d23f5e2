/*
 * Ties one attached section, its joint and an owning element to a chooser that selects a steel
 * package and a builder that turns the selection into fittings. Most operations first update the
 * chooser and then build with the chooser's selected package and current context. A build happens
 * only when a package is selected, or unconditionally in `Rebuild`. The extension methods derive a
 * new build package from the current one with one setting replaced. They also cycle cut settings
 * until the girder's cut length changes, and look up the matching point on the opposite girder of
 * a passing connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Utils;
using Dravarix.Core.Utils;
using App = Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.ConnectionPoint
{
    [System.Diagnostics.DebuggerDisplay("{Attached} on {Owning}")]
    public class ConnectionPoint : IConnectionPoint, Synchronizing.ISynchronizable
    {
        /// <summary>
        /// Order matters here: `Data` needs both the chooser and the builder. The last step lets
        /// the chooser restore its selection from the elements the builder already found, before
        /// any build runs.
        /// </summary>
        public ConnectionPoint(IAddinSectionElement attached, 
            IAddinJointElement joint,
            ISteelOwning owning,
            ISteelPackageSelector packageSelector)
        {
            Attached = attached;
            Joint = joint;
            Owning = owning;
            Chooser = new ConnectionChooser(Attached, joint, Owning, packageSelector);
            Builder = CatalogConfiguration.GetConnectionBuilder(Attached, joint, Owning);
            Data = new ConnectionData(Attached, joint, Owning, Chooser, Builder);
            Chooser.ChooseByReconstruct(Builder.ReconstructionElements);
        }

        /// <summary>
        /// Assigned from outside. `ApplyNextCutmode` and `GetCounterPointOrNull` read it, and
        /// `ApplyNextCutmode` dereferences it without a check.
        /// </summary>
        public IGirder AttachedGirder { get; set; }

        public IAddinJointElement Joint { get; set; }

        public IGirder OwningGirderOrNull { get; set; }

        private IAddinSectionElement Attached { get; }
        private ISteelOwning Owning { get; }

        internal IConnectionBuilder Builder { get; set; }
        internal IConnectionChooser Chooser { get; set; }
        
        public IConnectionData Data { get; set; }

        public void UpdateAvailablePackages()
        {
            Chooser.UpdateAvailablePackages();
        }

        /// <summary>
        /// The build uses `Chooser.SelectedPackage` and `Chooser.CurrentContext` after `Choose`,
        /// not `buildPackage` directly.
        /// </summary>
        public virtual void ChoosePackage(SteelBuildPackage buildPackage)
        {
            App.DravarixLog.Debug("Trying to build »" + buildPackage.Package.Id.Keys + "«.");
            Chooser.Choose(buildPackage);
            Builder.Build(Chooser.SelectedPackage, Chooser.CurrentContext);
        }

        /// <summary>
        /// When the chooser ends with no selected package, nothing is built and the builder's
        /// existing elements are left as they are.
        /// </summary>
        public virtual void ChooseDefault(bool onlyIfNothingChosen)
        {
            Chooser.ChooseDefault(onlyIfNothingChosen);
            if(Chooser.SelectedPackage!=null)
                Builder.Build(Chooser.SelectedPackage, Chooser.CurrentContext);
        }

        public void Delete()
        {
            Builder.Delete();
        }

        public override string ToString()
        {
            if(Data.SelectedPackage==null)
                return $"Connection without valid items to {Owning}";
            return $"Connection “{Data.SelectedPackage.Id}” to {Owning}";
        }

        public void AddRelatedPoints(params IConnectionPoint[] points)
        {
            Chooser.AddRelatedPoints(points);
        }

        public void RemoveRelatedPoints(params IConnectionPoint[] points)
        {
            Chooser.RemoveRelatedPoints(points);
        }

        public IAddinElement IdentificationElement => Joint;

        /// <summary>
        /// Yielded lazily in a fixed order: the attached section, then the owning element if it is
        /// not null, then the joint of each related point. The list is re-evaluated on each
        /// enumeration.
        /// </summary>
        public virtual IEnumerable<IAddinElement> RelatedElements
        {
            get
            {
                yield return Attached;
                var owningElement = Owning.Element;
                if (owningElement != null)
                    yield return owningElement;
                foreach (var relatedPoint in Chooser.RelatedConnectionPoints)
                {
                    yield return relatedPoint.IdentificationElement;
                }
            }
        }

        public bool ForceRebuild { get; set; }

        /// <summary>
        /// The checks short-circuit in order: the force flag, then a special-row package, which
        /// always rebuilds, then the builder's check against the current context, then the
        /// chooser's own check.
        /// </summary>
        public virtual bool RequiresBuild()
        {
            if (ForceRebuild) return true;
            if (SteelPackage.IsSpecialRow(Chooser.SelectedPackage)) return true;
            if (Builder.RequiresBuild(Chooser.CurrentContext)) return true;
            if (Chooser.RequiresBuild()) return true;
            return false;
        }

        /// <summary>
        /// The flag is cleared only after `Build` returns, so it stays set if the build throws.
        /// </summary>
        public void Rebuild()
        {
            Chooser.ChooseAnAvailablePackage();
            Builder.Build(Chooser.SelectedPackage, Chooser.CurrentContext);
            ForceRebuild = false;
        }
    }

    public static class ConnectionPointExtensions
    {
        /// <summary>
        /// The cut length is recorded before the original setting is reapplied. The loop then steps
        /// through the cut provider's settings until the length differs from the recorded one by at
        /// least 0.1. For example, with a recorded length of 2500.0, a setting giving 2500.05
        /// (difference 0.05) keeps the loop going, while 2480.0 stops it. It also stops on
        /// returning to the original setting. The girder is rebuilt after each choice inside the
        /// loop.
        /// </summary>
        public static void ApplyNextCutmode(this IConnectionPoint point)
        {
            var basedSectionCutLength = point.AttachedGirder.Section.GetCutLength();

            // A missing cut setting is treated as the provider's fallback setting, so the cycle
            // starts from and returns to that fallback.
            var originalSetting = point.Data.BuildPackage.CutSetting ?? CutProvider.FallbackSetting;
            var currentSetting = originalSetting;
            point.ChooseSameWith(currentSetting);
            while (Math.Abs(basedSectionCutLength - point.AttachedGirder.Section.GetCutLength()) < .1d)
            {
                currentSetting = CutProvider.GetNextCutSetting(currentSetting);
                if (currentSetting.Equals(originalSetting))
                {
                    //Wenn originale Cutsettings erreich wurden ist Ergebniss eh gleich 
                    break;
                }

                point.ChooseSameWith(currentSetting);
                point?.AttachedGirder.Rebuild();
            }
        }

        /// <summary>
        /// All three overloads copy the current build package with one part replaced and choose it
        /// again. A null point is ignored.
        /// </summary>
        public static void ChooseSameWith(this IConnectionPoint point, IPackage package)
        {
            point?.ChoosePackage(point.Data.BuildPackage.With(package));
        }

        public static void ChooseSameWith(this IConnectionPoint point, SmallPartSetting smallPart)
        {
            point?.ChoosePackage(point.Data.BuildPackage.With(smallPart));
        }

        public static void ChooseSameWith(this IConnectionPoint point, CutSetting cutSetting)
        {
            point?.ChoosePackage(point.Data.BuildPackage.With(cutSetting));
        }

        /// <summary>
        /// Returns null for null arguments or when either girder is unknown, and throws for
        /// connections that are not passing. Candidates are passing points whose attached and
        /// owning girders are this point's girders swapped. The nearest candidate by squared
        /// distance between attached positions wins, which gives the same order as true distance
        /// without a square root. With no candidate the default, null, is returned.
        /// </summary>
        public static IConnectionPoint GetCounterPointOrNull(this IConnectionPoint basePoint, Synchronizing.Synchronizer synchronizer)
        {
            if (basePoint == null || synchronizer == null) return null;

            if (!basePoint.Data.Side.IsPartlyIn(ConnectionSide.Passing))
                throw new InvalidOperationException("Only passing connections can have counter points.");

            var baseGirder = basePoint.AttachedGirder;
            var counterGirder = basePoint.OwningGirderOrNull;
            
            if (baseGirder == null || counterGirder == null) return null;

            var points = synchronizer
                .GetObjectsOfType<IConnectionPoint>()
                .Where(p => p.Data.Side.IsPartlyIn(ConnectionSide.Passing)
                            && counterGirder.Equals(p.AttachedGirder)
                            && baseGirder.Equals(p.OwningGirderOrNull));

            var basePosition = basePoint.Data.PositionOnAttached;
            return points.MinimumByOrDefault(c => c.Data.PositionOnAttached.DistanceSquared(basePosition));
        }
    }
}
