/*
 * Gathers, in a single constructor pass, the geometric facts that a coupling connection between an
 * attached steel section and its owning element needs before a connection is chosen. It collects
 * profiles, orientations and which end is joined, plus maps from positionings to profile sides,
 * position lines and directions, and the touch positions. It then decides which owning sides face
 * the attached section's top and first side, and whether the attached outer lines lie on the
 * owning's outer lines. The attached side and position-line maps come from fixed static tables,
 * while the direction map is built from the attached orientation. Owning-dependent results are
 * computed only when the owning type is None; any other type logs an error, sets defaults and
 * returns early.
 */
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Arrangement.Owning;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Design;
using System.Collections.Generic;


namespace Dravarix.Core.Arrangement.ConnectionPoint {
    /// <summary>
    /// All values are fixed once the constructor finishes; no member changes them afterwards.
    /// </summary>
    public class CouplingSteelPreSelectionData : ICouplingPreSelectionData {

        /// <summary>
        /// Built per instance because it depends on the attached orientation: top is +Y, bottom is
        /// -Y, first is +X and second is -X.
        /// </summary>
        private static IDictionary<Positioning, IDirection> GetNormalOrientedAttachedDirectionsFor(IOrientation attachedOrientation) {
            return new Dictionary<Positioning, IDirection>() {
                [Positioning.Top] = attachedOrientation.Y,
                [Positioning.Bottom] = attachedOrientation.Y.Opposite(),
                [Positioning.First] = attachedOrientation.X,
                [Positioning.Second] = attachedOrientation.X.Opposite()
            };
        }

        protected IAddinSectionElement Attached { get; }
        protected IOwning Owning { get; }

        public OwningType OwningType { get; }
        public IProfile AttachedMainProfile { get; }
        public IProfile OwningMajorProfileOrNull { get; }
        public IOrientation AttachedOrientation { get; }
        public IOrientation OwningOrientation { get; }
        public bool IsAtStart { get; }
        public ConnectionSide Side { get; }
        public double Angle { get; }
        public double AttachedTrueCutLength { get; }
        public double OwningTrueCutLength { get; }
        public double TouchGap { get; }
        public IDirection OwningPlaneNormal { get; }

        /// <summary>
        /// One dictionary object shared by every instance, since AttachedProfileSides is assigned
        /// this same reference rather than a copy.
        /// </summary>
        private static IDictionary<Positioning, ProfileSide> NormalOrientedAttachedProfileSides { get; } = new Dictionary<Positioning, ProfileSide>() {
            [Positioning.Top] = ProfileSide.First,
            [Positioning.Bottom] = ProfileSide.Second,
            [Positioning.First] = ProfileSide.Fourth,
            [Positioning.Second] = ProfileSide.Eighth
        };
        public IDictionary<Positioning, ProfileSide> AttachedProfileSides { get; }

        /// <summary>
        /// Identifiers for twelve positionings are resolved once, when the static table is first
        /// initialised, and shared by reference through AttachedPoslines.
        /// </summary>
        private static IDictionary<Positioning, IPLineIdentifier> NormalOrientedAttachedPoslines { get; } = new Dictionary<Positioning, IPLineIdentifier> {
            [Positioning.Top] = AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.PosLineAxisTop),
            [Positioning.Bottom] = AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.PosLineAxisBottom),
            [Positioning.First] = AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.PosLineAxisSide1),
            [Positioning.Second] = AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.PosLineAxisSide2),
            [Positioning.TopFirst] = AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.PosLineCornerTop1),
            [Positioning.TopSecond] = AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.PosLineCornerTop2),
            [Positioning.BottomFirst] = AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.PosLineCornerBottom1),
            [Positioning.BottomSecond] = AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.PosLineCornerBottom2),
            [Positioning.Neutral] = AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.PosLineAxis),
            [Positioning.NeutralFirst] = AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.PosLineNeutralCorner1),
            [Positioning.NeutralSecond] = AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.PosLineNeutralCorner2),
            [Positioning.NeutralTop] = AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.PosLineNeutralTop)
        };
        public IDictionary<Positioning, IPLineIdentifier> AttachedPoslines { get; }
        public IDictionary<Positioning, IDirection> AttachedDirections { get; }
        public IDictionary<IPLineIdentifier, Positioning> PoslinePositionings { get; }

        public ProfileSide MainOwningSide { get; }
        public ProfileSide FirstOwningSide { get; }
        public IPosition TouchPositionOnAttached { get; }
        public IDictionary<IPLineIdentifier, IPosition> TouchPositionsOnOwning { get; }

        public bool TopAligned { get; }
        public bool BottomAligned { get; }
        public bool FirstSideAligned { get; }
        public bool SecondSideAligned { get; }

        public CouplingSteelPreSelectionData(IAddinSectionElement attached, IOwning owning) {
            Attached = attached;
            Owning = owning;

            OwningType = Owning.Type;
            Side = Owning.Side;
            IsAtStart = Side.IsPartlyIn(ConnectionSide.EndOneStart | ConnectionSide.EndOneEnd);

            AttachedMainProfile = attached.GetAddinProfileOrNull();
            OwningMajorProfileOrNull = Owning.ProfileOrNull;
            AttachedOrientation = Attached.Orientation;
            OwningOrientation = Owning.Orientation;
            // Only two values occur: 0 when the attached and owning Z axes match within the 0.5
            // tolerance, otherwise 180.
            Angle = AttachedOrientation.Z.IsAlmostSame(OwningOrientation.Z, 0.5) ? 0 : 180;
            // The touch gap is never anything but zero here.
            TouchGap = 0;
            AttachedTrueCutLength = Attached.GetCutLength();

            // The normal follows the attached Z axis at the start and points the other way at the
            // end, so it always depends on which end is coupled.
            OwningPlaneNormal = IsAtStart ? AttachedOrientation.Z : AttachedOrientation.Z.Opposite();
            AttachedProfileSides = NormalOrientedAttachedProfileSides;
            AttachedPoslines = NormalOrientedAttachedPoslines;
            AttachedDirections = GetNormalOrientedAttachedDirectionsFor(AttachedOrientation);
            // Reverse lookup from a position line identifier back to its positioning, derived from
            // the shared static table.
            PoslinePositionings = AttachedPoslines.MirrorDictionary();
            // The same start/end choice as the plane normal picks the neutral point used as the
            // touch position.
            TouchPositionOnAttached = IsAtStart ? Attached.GetNeutralStart() : Attached.GetNeutralEnd();
            // Only the neutral axis line gets a touch position on the owning element.
            TouchPositionsOnOwning = new Dictionary<IPLineIdentifier, IPosition>() {
                [AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.PosLineAxis)] = owning.GetTouchOn(AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.PosLineAxis))
            };

            // On this early return, OwningTrueCutLength keeps its default of 0, the sides fall
            // back to First and Fourth, and no alignment is reported.
            if (OwningType != OwningType.None) {
                App.DravarixLog.Error($"Unexpected Owning for Coupling Connection: {Owning.Element}");
                MainOwningSide = ProfileSide.First;
                FirstOwningSide = ProfileSide.Fourth;

                TopAligned = false;
                BottomAligned = false;
                FirstSideAligned = false;
                SecondSideAligned = false;
                return;
            }

            // The cast throws InvalidCastException if the owning element is not an
            // IAddinSectionElement.
            OwningTrueCutLength = ((IAddinSectionElement) Owning.Element).GetCutLength();
            // A locally mirrored straight generic section has its Z flipped, so the signed angles
            // below turn the correct way for that section.
            IDirection owningZAxis = Owning.Element is IStraightStructuralGenericSection section && section.LocallyMirrored
                ? OwningOrientation.Z.Opposite()
                : OwningOrientation.Z;

            // The signed angle from owning Y to attached Y is sorted into four sectors. Values
            // from -45 to 45 inclusive give First, 45 to 135 exclusive give Eighth, and -135 to
            // -45 exclusive give Fourth. Anything else, including exactly 135 or -135, gives
            // Second. For example, 90 gives Eighth.
            double owningToAttachedYAngle = OwningOrientation.Y.OrientedAngle(AttachedOrientation.Y, owningZAxis);
            if (-45 <= owningToAttachedYAngle && owningToAttachedYAngle <= 45) MainOwningSide = ProfileSide.First;
            else if (45 < owningToAttachedYAngle && owningToAttachedYAngle < 135) MainOwningSide = ProfileSide.Eighth;
            else if (-135 < owningToAttachedYAngle && owningToAttachedYAngle < -45) MainOwningSide = ProfileSide.Fourth;
            else MainOwningSide = ProfileSide.Second;

            // The same sectors are applied to the attached +X direction (the First entry of
            // AttachedDirections), giving the owning side that faces the attached first side.
            double owningToAttachedXAngle = OwningOrientation.Y.OrientedAngle(AttachedDirections[Positioning.First], owningZAxis);
            if (-45 <= owningToAttachedXAngle && owningToAttachedXAngle <= 45) FirstOwningSide = ProfileSide.First;
            else if (45 < owningToAttachedXAngle && owningToAttachedXAngle < 135) FirstOwningSide = ProfileSide.Eighth;
            else if (-135 < owningToAttachedXAngle && owningToAttachedXAngle < -45) FirstOwningSide = ProfileSide.Fourth;
            else FirstOwningSide = ProfileSide.Second;

            // Outer position lines of the owning profile are taken for both chosen sides and their
            // opposites, as the targets for the four alignment checks.
            IPLineIdentifier outerMainOwningPLine = OwningMajorProfileOrNull.PLines.GetOuter(MainOwningSide);
            IPLineIdentifier outerMainOwningPLineOpposite = OwningMajorProfileOrNull.PLines.GetOuter(MainOwningSide.Opposite());
            IPLineIdentifier outerFirstOwningPLine = OwningMajorProfileOrNull.PLines.GetOuter(FirstOwningSide);
            IPLineIdentifier outerFirstOwningPLineOpposite = OwningMajorProfileOrNull.PLines.GetOuter(FirstOwningSide.Opposite());

            // Each flag is true when the attached line, extended without bounds, comes closer than
            // 1 to the bounded owning line. Top pairs with the main side, bottom with its
            // opposite, first with the first owning side and second with its opposite. A distance
            // of 0.4 counts as aligned, 1.0 does not.
            TopAligned = Attached.PLines[AttachedPoslines[Positioning.Top]].ToUnboundedLine().Distance(owning.PLines[outerMainOwningPLine].ToBoundedLine()) < 1;
            BottomAligned = Attached.PLines[AttachedPoslines[Positioning.Bottom]].ToUnboundedLine().Distance(owning.PLines[outerMainOwningPLineOpposite].ToBoundedLine()) < 1;
            FirstSideAligned = Attached.PLines[AttachedPoslines[Positioning.First]].ToUnboundedLine().Distance(owning.PLines[outerFirstOwningPLine].ToBoundedLine()) < 1;
            SecondSideAligned = Attached.PLines[AttachedPoslines[Positioning.Second]].ToUnboundedLine().Distance(owning.PLines[outerFirstOwningPLineOpposite].ToBoundedLine()) < 1;
        }
    }
}
