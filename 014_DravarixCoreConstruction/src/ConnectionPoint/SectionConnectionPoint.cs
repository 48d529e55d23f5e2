/*
 * Ties one attached section, joint and owning element to a ConnectionChooser that picks the steel
 * package and a ConnectionBuilder that builds or deletes the connection. The constructor
 * reconstructs the current package from the builder's reconstruction elements, so the chooser
 * holds a build package from the start. The choose and rebuild paths update the chooser first and
 * then pass its SelectedPackage and CurrentContext to Builder.Build.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Arrangement.Owning;
using Dravarix.Core.Construction.Girder;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Construction.ConnectionPoint
{
    /// <summary>
    /// This is a kind of all attached and selected packages respecting owning connections
    /// </summary>

    [DebuggerDisplay("{Attached} on {Owning}")]
    public class SectionConnectionPoint : IConnectionPoint, ISynchronizable
    {
        public IGirder AttachedGirder { get; set; }
        public IGirder OwningGirderOrNull { get; set; }
        ISectionLike Attached { get; }
        ISteelOwning Owning { get; }

        internal IConnectionBuilder Builder { get; set; }
        internal IConnectionChooser Chooser { get; set; }

        public IConnectionData Data { get; set; }

        /// <summary>
        /// The builder has to exist before ChooseByReconstruct, because that call reads the
        /// builder's reconstruction elements.
        /// </summary>
        internal SectionConnectionPoint(ISectionLike attached, IJointLike joint, ISteelOwning owning, ISteelPackageSelector packageSelector)
        {
            Attached = attached;
            Owning = owning;
            Chooser = new ConnectionChooser(Attached, joint, Owning, packageSelector);
            Builder = new ConnectionBuilder(attached, joint, owning);
            Data = new ConnectionData(Attached, joint, Owning, Chooser);
            Chooser.ChooseByReconstruct(Builder.ReconstructionElements);
        }

        public void AddRelatedPoints(params IConnectionPoint[] points)
        {
            Chooser.AddRelatedPoints(points);
        }

        public void RemoveRelatedPoints(params IConnectionPoint[] points)
        {
            Chooser.RemoveRelatedPoints(points);
        }

        public void UpdateAvailablePackages()
        {
            Chooser.UpdateAvailablePackages();
        }

        /// <summary>
        /// Choose throws ArgumentException for an unavailable package that is not a special row,
        /// and in that case Build is never reached.
        /// </summary>
        public virtual void ChoosePackage(SteelBuildPackage buildPackage)
        {
            DravarixLog.Debug("Trying to build »" + buildPackage.Package.Id.Keys + "«.");
            Chooser.Choose(buildPackage);
            Builder.Build(Chooser.SelectedPackage, Chooser.CurrentContext);
        }

        public virtual void ChooseDefault(bool onlyIfNothingChosen)
        {
            Chooser.ChooseDefault(onlyIfNothingChosen);
            if (Chooser.SelectedPackage != null) Builder.Build(Chooser.SelectedPackage, Chooser.CurrentContext);
        }

        public void Delete()
        {
            Builder.Delete();
        }


        public IElementIdentifier IdentificationElement => Builder.IdentificationElement.ElementIdentifier;

        /// <summary>
        /// Lazily yields the attached section, then the owning element when it is an IElement, then
        /// the identification element of each related connection point.
        /// </summary>
        public virtual IEnumerable<IElementIdentifier> RelatedElements
        {
            get
            {
                yield return Attached.ElementIdentifier;
                if (Owning.Element is IElement owningElement)
                    yield return owningElement.ElementIdentifier;

                foreach (var point in Chooser.RelatedConnectionPoints)
                {
                    yield return point.IdentificationElement;
                }
            }
        }

        public bool ForceRebuild { get; set; }

        /// <summary>
        /// Stops at the first true check. Chooser.RequiresBuild also refreshes the available
        /// packages, which happens only when every earlier check is false.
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
        /// Picks a package similar to the current one, or else the default among the auto packages,
        /// and builds it. ForceRebuild is cleared only after Choose and Build return, so it stays
        /// set if either throws.
        /// </summary>
        public void Rebuild()
        {
            Chooser.ChooseAnAvailablePackage();
            Builder.Build(Chooser.SelectedPackage, Chooser.CurrentContext);
            ForceRebuild = false;
        }

        /// <summary>
        /// Reads the selection through Data, so a connection without a selected package is
        /// described only by its owning element.
        /// </summary>
        public override string ToString()
        {
            if (Data.SelectedPackage == null)
                return $"Connection without valid items to {Owning}";

            return $"Connection “{Data.SelectedPackage.Id}” to {Owning}";
        }
    }
}
