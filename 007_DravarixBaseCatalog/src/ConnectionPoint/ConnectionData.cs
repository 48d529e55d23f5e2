/*
 * Exposes a read-only view of one connection's elements, geometry and current selection by
 * forwarding every query to a chooser or a builder. The attached, owning and joint references are
 * fixed at construction. Most other values are read through the chooser's current context on each
 * access and are not cached, so they follow whatever context the chooser holds at that moment.
 * Fittings come from the builder's reconstruction elements, and two helpers test whether a given
 * section is the attached or the owning one.
 */
using System;
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;


namespace Dravarix.Base.Catalog.ConnectionPoint
{
    public class ConnectionData : IConnectionData
    {
        private readonly IConnectionChooser _chooser;
        private readonly IConnectionBuilder _builder;

        public ConnectionData(IAddinSectionElement attached,
            IAddinJointElement joint,
            IOwning owning,
            IConnectionChooser chooser,
            IConnectionBuilder builder)
        {
            Attached = attached;
            Owning = owning;
            Connector = joint;
            _chooser = chooser;
            _builder = builder;
        }

        public IAddinSectionElement Attached { get; }
        public IOwning Owning { get; }
        public IAddinJointElement Connector { get; }

        public ICollection<IAddinFittingElement> Fittings => _builder.ReconstructionElements;

        /// <summary>
        /// These three are re-read from `_chooser.CurrentContext` on every access. Each property
        /// below that forwards to them reflects the context current at the time of the call, not
        /// the one current at construction.
        /// </summary>
        private ISteelPreSelectionData PreData => _chooser.CurrentContext.PreData;
        private ISteelPostSelectionData PostData => _chooser.CurrentContext.PostData;
        private ISteelPackageData PackageData => _chooser.CurrentContext.PackageData;

        /// <summary>
        /// When the owning element is not a section element, the `as` cast hands null to the
        /// profile provider.
        /// </summary>
        public IProfile OwningProfileOrNull => ProfileProvider.GetProfileOrNull(Owning.Element as IAddinSectionElement);
        public ConnectionSide Side => Owning.Side;
        public string PackageName => PackageData.PackageName;

        public IPackage SelectedPackage => _chooser.SelectedPackage;
        public SmallPartSetting SelectedEndSmallPart => _chooser.SelectedEndSmallPart;
        public IEnumerable<IPackage> AvailableUserPackages => _chooser.AvailableUserPackages;
        
        public double Cutback => PackageData.Cutback;
        public IDirection Cutplane => PackageData.Cutplane;
        public bool CutplaneIsPlaneOnOwning => PackageData.CutplaneIsPlaneOnOwning;
        public IPosition PositionOnAttached => PreData.TouchPositionOnAttached;

        /// <summary>
        /// For couplings the position comes from the owning element's touch on its NA line; all
        /// other sides use the package data. `AidPosition` below always uses the package data,
        /// whatever the side.
        /// </summary>
        public IPosition PositionOnOwning => Side.IsPartlyIn(ConnectionSide.Coupling)
            ? Owning.GetTouchOn(PLineIdentifiers.NA)
            : PackageData.PositionOnOwning;

        public IPosition NeutralPositionOnOwning
        {
            get
            {
                // Only a section owning is projected onto its unbounded NA line. For example, a
                // package position 40 off the axis yields the foot point on the axis. If the
                // owning element is not a section element, the cast gives null and the unprojected
                // position is returned.
                if (PreData.OwningType == OwningType.Section)
                    return (Owning.Element as IAddinSectionElement)?.PLines.NA.ToUnboundedLine().NearestPointTo(PositionOnOwning)
                           ?? PositionOnOwning;
                return PositionOnOwning;
            }
        }

        public IDirection OwningPlaneNormal => PreData.OwningPlaneNormal;
        public double Angle => PreData.Angle;
        public IRangeRequirement RequiredAngleOrNull => PackageData.RequiredAngleOrNull;
        public double PreBracingFeed => PackageData.PreBracingFeed;
        public double BracingHingeHeight => PackageData.BracingHingeHeight;
        public double PostBracingFeed => PackageData.PostBracingFeed;
        /// <summary>
        /// Both depths come from the post-selection state set rather than from a profile object,
        /// with 0 passed to `GetStateOf` as its second argument.
        /// </summary>
        public double AttachedProfileDepth => PostData.States.GetStateOf(AttachedProperties.Depth, 0);
        public double OwningProfileDepth => PostData.States.GetStateOf(OwningProperties.Depth, 0);
        public double CrossTouchGap => PreData.TouchGap;
        public double CrossPackageGap => PackageData.CrossPackageGap;
        /// <summary>
        /// `IsPartlyIn` is a partial match, so this is true for any side that includes `Cap`, not
        /// only for a pure cap side.
        /// </summary>
        public bool IsMovable => Side.IsPartlyIn(ConnectionSide.Cap);
        
        public IProfileData RequiredAttachedSubProfile => PackageData.RequiredAttachedProfileData;
        public IProfileData RequiredOwningSubProfile => PackageData.RequiredOwningProfileData;
        public IPosition AidPosition => PackageData.PositionOnOwning;
        public IDirection TopDirection => PreData.AttachedDirections[Positioning.Top];
        public IDirection AidDirection => PackageData.Cutplane;
        public bool FirstSideAligned => PreData.FirstSideAligned;
        public bool SecondSideAligned => PreData.SecondSideAligned;
        public SteelBuildPackage BuildPackage => _chooser.BuildPackage;

        public double GetExtendTowards(IDirection direction) => PackageData.GetExtendTowards(direction);

        /// <summary>
        /// A null section returns false without calling `Equals`. Otherwise the comparison is
        /// delegated to the argument's own `Equals`.
        /// </summary>
        public bool HasAsAttached(IAddinSectionElement section)
        {
            if (section == null) return false;
            return section.Equals(Attached);
        }

        /// <summary>
        /// Compares against `Owning.Element`, which need not be a section element. In that case the
        /// result depends on the section's `Equals`.
        /// </summary>
        public bool HasAsOwning(IAddinSectionElement section)
        {
            if (section == null) return false;
            return section.Equals(Owning.Element);
        }
    }
}
