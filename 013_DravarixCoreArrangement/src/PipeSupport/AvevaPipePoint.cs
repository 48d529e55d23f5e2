/*
 * Shared base for pipe points that wrap one atta element: subclasses supply geometry, rotation and
 * identification, while this class moves, connects and disconnects the atta. ConnectTo first calls
 * Disconnect, then links the atta to its new owner and, depending on the mode, may reassign it to
 * the owner's support through MoveTo. Linking and unlinking keep the section's ConnectedAttas in
 * step with the atta's owner, and MoveTo keeps AssignedAttas consistent on both the new and the
 * old support.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Naming;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Pipework.Inlay;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design.Supports;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Hierarchy;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    internal abstract class AvevaPipePoint : IPipePoint
    {
        #region Properties and Fields

        /// <summary>
        /// Same object as the atta handed to the constructor; each subclass keeps its own typed
        /// reference to it.
        /// </summary>
        private IAttaLike Atta { get; }

        public InlayCategory InlayCategory { get; set; }

        public IList<IAddinAttaElement> AllAttas { get; }

        public IAddinAttaElement Element => Atta;

        public string FullName => !Element.IsUsable() ? "invalid element" : Element.Name;

        public IPosition Position => Element.Position;

        #endregion

        #region Constructors

        protected AvevaPipePoint(IAttaLike atta)
        {
            Atta = atta;
            // Starts empty; each subclass constructor fills it, always with its own atta first.
            AllAttas = new List<IAddinAttaElement>();
        }

        #endregion

        #region Implemented public methods

        public abstract double Bore { get; }
        public abstract double PipeOutsideDiameter { get; }

        public abstract IOrientation Orientation { get; }

        public abstract IBoundedLine TubingLineOrNull { get; }

        public abstract IPosition HeadPosition { get; }

        public abstract IPosition TailPosition { get; }

        public void MoveTo(IPosition position)
        {
            Atta.Position = position ?? throw new ArgumentNullException(nameof(position));
        }

        public abstract void RotateTowards(IDirection direction);

        public abstract void InvertDirection();

        public abstract RowIdentifier? GetIdOrNull();

        public void ConnectTo(IAddinElement owning, ConnectMode mode)
        {
            // Detaching from any previous owner first keeps the old section from still listing
            // this atta.
            Disconnect();
            // An unusable owner leaves the atta unconnected and also skips renaming the support.
            if (!owning.IsUsable())
            {
                return;
            }

            Atta.OwningOrNull = owning;
            if (owning is ISectionLike section)
            {
                section.ConnectedAttas = section.ConnectedAttas.ConcatSingle(Atta);
                if (!section.IsWritable && ProfileProvider.TryGetAddinProfile(section, out _))
                {
                    MessageBox.Show(
                        $"Section {section} is not writable. This might lead to incorrect drawings and MTOs",
                        "Missing write access", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            if (mode != ConnectMode.Remain)
            {
                var currentSupport = Element.Support;
                var futureSupport = CatalogConfiguration.GetSupportOrNull(owning, false);
                // The support only changes when the owner yields one that differs from the current
                // support, and, in single mode, only if that support has no ancillary members.
                if (futureSupport != null && !futureSupport.Equals(currentSupport) &&
                    (!HierarchySettings.UseSingleMode ||
                     !futureSupport.GetAllMembersOfType<IAncillary>().Any()))
                {
                    // Only for modes other than Move, and only when the catalog allows atta-only
                    // supports, is the user asked before the support is replaced; otherwise it is
                    // replaced directly.
                    var isInDangerOfReplacingSupports = mode != ConnectMode.Move && CatalogFeatures.AttaOnlySupports;
                    if (!isInDangerOfReplacingSupports ||
                        MessageBox.Show(
                            $"Shall the primary support elements use {futureSupport} as the support?",
                            "Set new support?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                        DialogResult.Yes)
                    {
                        MoveTo(futureSupport);
                    }
                }
            }

            // Renames the current support even if it already has a name.
            Namer.TryName(Element.Support, onlyIfUnnamed: false);
        }

        public void MoveTo(IAddinSupportElement? support)
        {
            var oldSupport = Element.Support;
            // The owner is cast to a section, so a non-section owner is passed to the support
            // lookup as null; this result is only used when the argument is null.
            var potentialSupport = CatalogConfiguration.GetSupportOrNull(Element.OwningOrNull as IAddinSectionElement, true);
            var newSupport = support ?? potentialSupport;
            Element.Support = newSupport;
            if (newSupport != null)
            {
                // Distinct keeps the atta from being listed twice when it was already assigned to
                // this support.
                newSupport.AssignedAttas = newSupport.AssignedAttas.Concat(Atta.Yield()).Distinct();
            }

            // The atta is removed from the previous support only if the support actually changed,
            // so reassigning the same support keeps it listed.
            if (oldSupport != null && !oldSupport.Equals(newSupport))
            {
                oldSupport.AssignedAttas = oldSupport.AssignedAttas.ExceptSingle(Atta);
            }
        }

        public void Disconnect()
        {
            var currentOwning = Element.OwningOrNull;
            if (currentOwning == null)
            {
                return;
            }

            // The owner is cleared before the section list is updated, so the atta and the section
            // agree after the call; a null owner returns at once.
            Element.OwningOrNull = null;
            if (currentOwning.IsUsableAs(out ISectionLike? section))
            {
                section.ConnectedAttas = section.ConnectedAttas.ExceptSingle(Atta);
                if (!section.IsWritable && ProfileProvider.TryGetAddinProfile(section, out _))
                {
                    MessageBox.Show(
                        $"Section {section} is not writable. This might lead to incorrect drawings and MTOs",
                        "Missing write access", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        #endregion
    }
}
