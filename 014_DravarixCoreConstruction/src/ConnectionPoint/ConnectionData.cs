/*
 * Exposes one connection point's state by forwarding to the stored attached section, owning, joint
 * and chooser. Most values are read again from the chooser's current build context (pre-selection,
 * post-selection and package data) on every access, so nothing is cached and a context the chooser
 * replaces later is picked up at once. A few members combine sources: the owning position depends
 * on the side, the neutral position is projected onto the owning section's NA line, and profile
 * depths come from the post-selection state table.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Owning;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Construction.ConnectionPoint
{
    /// <summary>
    /// This class collocates the most information for a connection point (mostly for the user interface).
    /// </summary>
    public class ConnectionData : IConnectionData
    {
        /// <summary>
        /// Stores the four references without checking them; a null chooser only fails once a
        /// forwarding property is read.
        /// </summary>
        public ConnectionData(ISectionLike attached, IJointLike joint, IOwning owning, IConnectionChooser chooser)
        {
            Attached = attached;
            Owning = owning;
            Connector = joint;
            Chooser = chooser;
        }
        
        public ISectionLike Attached { get; }
        public IOwning Owning { get; }
        public IJointLike Connector { get; }
        
        private IConnectionChooser Chooser { get; }
        private ISteelPreSelectionData PreData => Chooser.CurrentContext.PreData;
        private ISteelPostSelectionData PostData => Chooser.CurrentContext.PostData;
        private ISteelPackageData PackageData => Chooser.CurrentContext.PackageData;
        
        /// <summary>
        /// The owning element is cast with as, so an element that is not an ISectionLike reaches
        /// the provider as null.
        /// </summary>
        public IProfile OwningProfileOrNull => ProfileProvider.GetProfileOrNull(Owning.Element as ISectionLike);
        public ConnectionSide Side => Owning.Side;
        public string PackageName => PackageData.PackageName;
        public SteelPackage SelectedPackage => Chooser.SelectedPackage;
        public SmallPartSetting SelectedEndSmallPart => Chooser.SelectedEndSmallPart;
        public IEnumerable<SteelPackage> AvailableUserPackages => Chooser.AvailableUserPackages;
        public double Cutback => PackageData.Cutback;
        public IDirection Cutplane => PackageData.Cutplane;
        public bool CutplaneIsPlaneOnOwning => PackageData.CutplaneIsPlaneOnOwning;
        public IPosition PositionOnAttached => PreData.TouchPositionOnAttached;
        /// <summary>
        /// Sides that include SectionJoin use the touch point on the owning element at its NA
        /// p-line; every other side uses the position stored in the package data.
        /// </summary>
        public IPosition PositionOnOwning => Side.IsPartlyIn(ConnectionSide.SectionJoin) ? Owning.GetTouchOn(AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.NA)) : PackageData.PositionOnOwning;
        /// <summary>
        /// Only primary attachments are projected onto the unbounded NA line of the owning section;
        /// if the owning element is not an IAddinSectionElement the null result falls back to
        /// PositionOnOwning, as do all other owning types.
        /// </summary>
        public IPosition NeutralPositionOnOwning => PreData.OwningType == OwningType.PrimaryAttachment
                                                        ? (Owning.Element as IAddinSectionElement)?.PLines.NA.ToUnboundedLine().NearestPointTo(PositionOnOwning)
                                                          ?? PositionOnOwning
                                                        : PositionOnOwning;
        public IDirection OwningPlaneNormal => PreData.OwningPlaneNormal;
        public double Angle => PreData.Angle;
        public IRangeRequirement RequiredAngleOrNull => PackageData.RequiredAngleOrNull;
        public double PreBracingFeed => PackageData.PreBracingFeed;
        public double BracingHingeHeight => PackageData.BracingHingeHeight;
        public double PostBracingFeed => PackageData.PostBracingFeed;
        /// <summary>
        /// Both depths pass 0 as the fallback value for a state that is not present.
        /// </summary>
        public double AttachedProfileDepth => PostData.States.GetStateOf(AttachedProperties.Depth, 0);
        public double OwningProfileDepth => PostData.States.GetStateOf(OwningProperties.Depth, 0);
        public double CrossTouchGap => PreData.TouchGap;
        public double CrossPackageGap => PackageData.CrossPackageGap;
        /// <summary>
        /// Any side that partly lies in Free or Running counts as movable.
        /// </summary>
        public bool IsMovable => Side.IsPartlyIn(ConnectionSide.Free | ConnectionSide.Running);
        public IProfileData RequiredAttachedSubProfile => PackageData.RequiredAttachedProfileData;
        public IProfileData RequiredOwningSubProfile => PackageData.RequiredOwningProfileData;
        public double GetExtendTowards(IDirection direction) => PackageData.GetExtendTowards(direction);
        /// <summary>
        /// A null section gives false through the null-conditional and the comparison with true.
        /// </summary>
        public bool HasAsAttached(IAddinSectionElement section) => section?.Equals(Attached) == true;
        public bool HasAsOwning(IAddinSectionElement section) => section?.Equals(Owning.Element) == true;
        /// <summary>
        /// Unlike PositionOnOwning, this never substitutes the NA touch point for section joins.
        /// </summary>
        public IPosition AidPosition => PackageData.PositionOnOwning;
        public IDirection AidDirection => PackageData.Cutplane;
        
        public bool FirstSideAligned => PreData.FirstSideAligned;
        public bool SecondSideAligned => PreData.SecondSideAligned;
        public SteelBuildPackage BuildPackage => Chooser.BuildPackage;
    }
}
