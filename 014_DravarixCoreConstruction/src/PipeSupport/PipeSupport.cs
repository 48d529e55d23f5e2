/*
 * Models a pipe support built at one atta. The factory derives a pipe point and an owning from the
 * atta and creates a PipeSupport. That support pairs a chooser, which selects a pipe package, with
 * a builder, which builds that package from the chooser's current context. PipeSupportData is a
 * view over the same chooser and builder and reads most values from them on each access, so it
 * follows later choices. The synchronizing side calls RequiresBuild and then Rebuild, which
 * chooses an available package, builds it and clears ForceRebuild.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Catalog.Steeling.Build;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.PipeSupport;
using Dravarix.Core.Construction.Girder;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Construction.PipeSupport
{
    internal class PipeSupportData : IPipeSupportData
    {
        public IPipePoint PipePoint { get; }
        public Arrangement.Owning.IPipeOwning Owning { get; }
        public PipePackage SelectedPackage => Chooser.SelectedPackage;
        public IEnumerable<PipePackage> AvailablePackages => Chooser.AvailablePackages;
        public RowIdentifier PackageId => Chooser.SelectedPackage?.Id;
        /// <summary>
        /// Prefers the base type that best fits the states derived from the current pre-data, and
        /// otherwise the base type listing the selected package's first end brick. Null means
        /// neither source gave a match.
        /// </summary>
        public PipeBaseType PipeBaseTypeOrNull
        {
            get
            {
                var baseType = GetBestPipeBaseType(new PipeSupportStates(Chooser.CurrentContext.PreData).States);
                if (baseType != null)
                    return baseType;

                var selectedPackage = SelectedPackage;
                if (selectedPackage != null)
                {
                    var endBrick = selectedPackage.Bricks.OfType<PipeEndBrick>().FirstOrDefault();
                    var fallbackBaseType = 
                        PipeBaseTypes.All.FirstOrDefault(p => p.PipeEndBricks.Contains(endBrick));
                    if (fallbackBaseType != null)
                        return fallbackBaseType;
                }
                return null;
            } 
        }
        /// <summary>
        /// A base type's conflict count is the number of its end bricks, in order, that come before
        /// the first one fulfilled by the state set. Types with no fulfilled brick are never
        /// chosen. For example, a type whose second brick is fulfilled scores 1, and a type whose
        /// first brick is fulfilled scores 0 and wins. Because the comparison is strict, ties keep
        /// the earlier type in PipeBaseTypes.All.
        /// </summary>
        private static PipeBaseType GetBestPipeBaseType(StateSet stateSet)
        {
            PipeBaseType selectedItem = null;
            var minConflicts = int.MaxValue;
            foreach (var possiblePipeBaseType in PipeBaseTypes.All)
            {
                var conflicts = 0;
                var hasNoConflictEndBrick = false;
                foreach (var pipeEndBrick in possiblePipeBaseType.PipeEndBricks)
                {
                    if (pipeEndBrick.IsFulfilledBy(stateSet))
                    {
                        hasNoConflictEndBrick = true;
                        break;
                    }
                    conflicts++;
                }
                if (hasNoConflictEndBrick && conflicts < minConflicts)
                {
                    minConflicts = conflicts;
                    selectedItem = possiblePipeBaseType;
                }
            }
            return selectedItem;
        }
        public double PipeClearance => Chooser.CurrentContext.PreData.PipeClearance;
        public double CenterDistance => Chooser.CurrentContext.PreData.CenterDistance;
        public double OwningWidth => Chooser.CurrentContext.PreData.OwningWidth;
        public IDirection DirectionToBase => Chooser.CurrentContext.PreData.DirectionToBase;
        /// <summary>
        /// Gives 1.2 times the nominal diameter of the hanger's tail when the point's element is an
        /// atta connected to a hanger, so a diameter of 100 gives 120. In any other case the
        /// nullable product is null and 150.0 is used.
        /// </summary>
        public double WidthOnBase
        {
            get
            {
                const double factorToMinimalRodDistanceOnBase = 1.2;
                var tailPipeDiameter =
                    ((PipePoint.Element as IAttaLike)?.ConnectedElement as IHanger)?.Tail.NominalDiameter;
                return (factorToMinimalRodDistanceOnBase * tailPipeDiameter) ?? 150.0;
            }
        }
        public IPosition AidPosition => PipePoint.Position;
        private IPipeSupportChooser Chooser { get; }
        private IPipeSupportBuilder Builder { get; }
        public IPosition TailPosition => Chooser.CurrentContext.PreData.TailPosition;
        public PipeSupportData(IPipePoint pipePoint, Arrangement.Owning.IPipeOwning owning, IPipeSupportChooser chooser, IPipeSupportBuilder builder)
        {
            PipePoint = pipePoint;
            Owning = owning;
            Chooser = chooser;
            Builder = builder;
        }
        /// <summary>
        /// A null section is never the owning.
        /// </summary>
        public bool IsOwning(IAddinSectionElement section) =>
            section?.Equals(Owning.Element) ?? false;

        public IEnumerable<IAddinAttaElement> AllAttas => Builder.AttaProvider.Attas;
        /// <summary>
        /// Gives all attas except the builder's master atta.
        /// </summary>
        public IEnumerable<IAddinAttaElement> SubAttas => Builder.AttaProvider.Attas.Where(a => !a.Equals(Builder.AttaProvider.MasterAtta));
    }

    public static class PipeSupportFactory
    {
        /// <summary>
        /// Passes the caller's fallback clearance and base type to the owning. This overload does
        /// not check the atta or the point for usability.
        /// </summary>
        public static IPipeSupport GetFor(IAddinAttaElement atta, IPipePackageProvider packageProvider, double fallbackPipeClearance, PipeBaseType fallbackBaseType)
        {
            var point = PipePointFactory.GetFor(atta);
            var owning = Arrangement.Owning.OwningFactory.GetFor(point, fallbackPipeClearance, fallbackBaseType);
            return new PipeSupport(point, owning, packageProvider);
        }

        /// <summary>
        /// Returns null for an unusable atta or when no pipe point can be derived. The owning gets
        /// no fallback clearance and an unset base type, and the package provider always offers the
        /// given fallback package.
        /// </summary>
        public static IPipeSupport GetFor(IAddinAttaElement atta, IPackage fallbackPackage = null)
        {
            if (!atta.IsUsable())
                return null;

            var point = PipePointFactory.GetFor(atta);
            if (point == null)
                return null;

            var owning = Arrangement.Owning.OwningFactory.GetFor(point, null, PipeBaseTypes.Unset);
            return new PipeSupport(point, owning, new FixedPipePackageProvider(fallbackPackage));
        }
    }

    public class PipeSupport : IPipeSupport, ISynchronizable
    {
        public IGirder OwningGirderOrNull { get; set; }
        private IPipePoint PipePoint { get; }
        private Arrangement.Owning.IPipeOwning Owning { get; }
        internal IPipeSupportBuilder Builder { get; }
        internal IPipeSupportChooser Chooser { get; }
        public IPipeSupportData Data { get; }
        internal PipeSupport(IPipePoint pipePoint, Arrangement.Owning.IPipeOwning owning, IPipePackageProvider packageProvider)
        {
            PipePoint = pipePoint;
            Owning = owning;
            Chooser = new PipeSupportChooser(pipePoint, owning, packageProvider);
            Builder = new PipeSupportBuilder(pipePoint, owning);
            // The earlier choice is reconstructed before Data is created, so Data reads a chooser
            // that is already set up.
            Chooser.ChooseByReconstruct();
            Data = new PipeSupportData(pipePoint, owning, Chooser, Builder);
        }
        public virtual void ChoosePackage(PipePackage package, bool allowSimilarOrDefault = false)
        {
            Chooser.Choose(package, allowSimilarOrDefault);
            // Builds Chooser.SelectedPackage rather than the argument, because when
            // allowSimilarOrDefault is set the chooser may settle on another package.
            Builder.Build(Chooser.SelectedPackage, Chooser.CurrentContext);
        }
        public void Delete()
        {
            // The chooser is deactivated before the builder removes the built elements.
            Chooser.Deactivate();
            Builder.Delete();
        }
        public IElementIdentifier IdentificationElement => Builder.IdentificationElement.ElementIdentifier;
        public virtual IEnumerable<IElementIdentifier> RelatedElements
        {
            // Yields the owning element's identifier only when the owning element is an IElement,
            // and otherwise yields nothing.
            get { if (Owning.Element is IElement element) yield return element.ElementIdentifier; }
        }
        public bool ForceRebuild { get; set; }
        /// <summary>
        /// Checks run in order and stop at the first true: the force flag, then the builder against
        /// the current context, then the chooser.
        /// </summary>
        public virtual bool RequiresBuild()
        {
            if (ForceRebuild)
                return true;
            if (Builder.RequiresBuild(Chooser.CurrentContext))
                return true;
            if (Chooser.RequiresBuild())
                return true;
            return false;
        }
        public void Rebuild()
        {
            Chooser.ChooseAnAvailablePackage();
            Builder.Build(Chooser.SelectedPackage, Chooser.CurrentContext);
            // The flag is cleared only after the build call returns.
            ForceRebuild = false;
        }
        public override string ToString() =>
            Chooser.SelectedPackage == null ? $"Connection without valid items to {Owning}" : $"Connection “{Chooser.SelectedPackage}” to {Owning}";
    }
}
