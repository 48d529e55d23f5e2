/*
 * Read-only contract for one connection point: the attached section, owning and joint, the chosen
 * and available packages, and the geometric values such as cut plane, positions, angle, gaps and
 * depths used to place it.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Geometry;
using Dravarix.Core.Arrangement.Owning;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Construction.ConnectionPoint
{
    public interface IConnectionData
    {
        ISectionLike Attached { get; }
        IOwning Owning { get; }
        IJointLike Connector { get; }
        ConnectionSide Side { get; }
        string PackageName { get; }
        SteelPackage SelectedPackage { get; }
        SmallPartSetting SelectedEndSmallPart { get; }
        IEnumerable<SteelPackage> AvailableUserPackages { get; }
        double Cutback { get; }
        IDirection Cutplane { get; }
        bool CutplaneIsPlaneOnOwning { get; }
        IPosition PositionOnAttached { get; }
        /// <summary>
        /// PositionOnOwning and NeutralPositionOnOwning can differ; in ConnectionData the neutral
        /// one is projected onto the NA line for primary attachments.
        /// </summary>
        IPosition PositionOnOwning { get; }
        IPosition NeutralPositionOnOwning { get; }
        IProfile OwningProfileOrNull { get; }
        IDirection OwningPlaneNormal { get; }
        double Angle { get; }
        IRangeRequirement RequiredAngleOrNull { get; }
        double PreBracingFeed { get; }
        double BracingHingeHeight { get; }
        double PostBracingFeed { get; }
        double CrossTouchGap { get; }
        double CrossPackageGap { get; }
        double AttachedProfileDepth { get; }
        double OwningProfileDepth { get; }
        bool IsMovable { get; }
        IProfileData RequiredAttachedSubProfile { get; }
        IProfileData RequiredOwningSubProfile { get; }

        /// <summary>
        /// Kept separate from PositionOnOwning and Cutplane; ConnectionData reads both straight
        /// from package data without any side-dependent substitution.
        /// </summary>
        IPosition AidPosition { get; }
        IDirection AidDirection { get; }
        /// <summary>
        /// ConnectionData answers this from the package data for the given direction.
        /// </summary>
        double GetExtendTowards(IDirection direction);
        bool HasAsAttached(IAddinSectionElement section);
        bool HasAsOwning(IAddinSectionElement section);

        bool FirstSideAligned { get; }
        bool SecondSideAligned { get; }
        SteelBuildPackage BuildPackage { get; }
    }
}
