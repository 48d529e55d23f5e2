/*
 * Collects the geometry that drives preselection of a steel connection where an attached section
 * member meets an owning wall or member. The constructor computes every value once and exposes it
 * through get-only properties. It first finds a pivot point on the attached centerline and a plane
 * normal, using a different rule for walls, cross and parallel sides. From that normal it derives
 * the profile sides, poslines and directions of the attached member. It then chooses owning sides,
 * gathers touch positions on both members and computes the gap between them.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.Extensions;

using Geom = Dravarix.Base.Geometry;
using Cat = Dravarix.Base.Catalog;
using Prof = Dravarix.Base.Catalog.Profiles;
using Elem = Dravarix.Base.Catalog.Elements;
using Own = Dravarix.Base.Catalog.Owning;
using Steel = Dravarix.Base.Catalog.Steelwork;

#endregion

namespace Dravarix.Base.Catalog.ConnectionPoint
{
    /// <summary>
    /// Immutable snapshot of one attached/owning pair; the only method that reads geometry after
    /// construction is GetStartOfPLine, which queries the attached element.
    /// </summary>
    public class CrossSteelPreSelectionData : ISteelPreSelectionData, IAttachedSectionData, IOwningData, Cat.Identification.Reconstruction.Reconstructor.IReconstructionData
    {
        /// <summary>
        /// Both arguments are required. The order of the steps matters: OwningPlaneNormal must be
        /// known before profile sides, poslines and directions are built, and the bottom posline
        /// must exist before the attached touch position is taken.
        /// </summary>
        public CrossSteelPreSelectionData(Dravarix.Base.Catalog.Elements.IAddinSectionElement attached, Own.ISteelOwning owning)
        {
            this.Attached = attached ?? throw new ArgumentNullException(nameof(attached));
            this.Owning = owning ?? throw new ArgumentNullException(nameof(owning));

            // init
            this.OwningType = owning.Type;
            // Side is read from the owning and selects between the cross and parallel rules for
            // the pivot and the normal.
            this.Side = this.Owning.Side;
            this.AttachedMainProfile = Prof.ProfileProvider.GetAddinProfileOrNull(this.Attached);
            this.OwningMajorProfileOrNull = this.Owning.ProfileOrNull;
            this.AttachedOrientation = this.Attached.Orientation;
            this.OwningOrientation = this.Owning.Orientation;
            // Angle is always 0; no other code in this class assigns it.
            this.Angle = 0;

            // calc
            this.AttachedTrueCutLength = this.Attached.GetCutLength();
            // Stays null unless the wall, cross or parallel branch sets it.
            Geom.IPosition owningPivotPositionOrNull = null;

            if (this.OwningType == Own.OwningType.Wall)
            {
                // For a wall, the pivot is the point on the endless attached centerline nearest to
                // the joint, and the normal is the owning Y axis.
                owningPivotPositionOrNull = this.Attached.AsUnboundedCenterline().NearestPointTo(owning.Joint.Position);
                this.OwningPlaneNormal = this.OwningOrientation.Y;
            }
            else
            {
                var owningMember = owning.Element as Elem.IAddinSectionElement;
                // OwningTrueCutLength and OwningBoundedLine are set only here, so for walls they
                // keep their defaults of 0 and null.
                this.OwningTrueCutLength = owningMember.GetCutLength();
                this.OwningBoundedLine = ((Elem.IAddinSectionElement)this.Owning.Element).AsBoundedCenterline();

                // already corner, but relict of a valid intersection
                if (this.Side.IsPartlyIn(Elem.Helper.ConnectionSide.Cross))
                {
                    // In the cross case, the pivot is where the two endless centerlines come
                    // closest, and the projected point is the matching closest point on the owning
                    // line.
                    owningPivotPositionOrNull = this.Attached.AsUnboundedCenterline().NearestPointTo(owningMember.AsUnboundedCenterline());
                    var owningPivotProjPos = owningMember.AsUnboundedCenterline()
                        .NearestPointTo(owningPivotPositionOrNull);

                    // The normal is taken from the two members' Z axes and then flipped if needed,
                    // so that its sign is consistent relative to the owning centerline.
                    this.OwningPlaneNormal = this.AttachedOrientation.Z.Orthogonal(this.OwningOrientation.Z);
                    if (owningPivotPositionOrNull.DirectedDistance(
                            this.OwningPlaneNormal,
                            owningPivotProjPos) > 0) {
                        this.OwningPlaneNormal = this.OwningPlaneNormal.Opposite();
                    }
                }
                // self mirrored -> parallel
                else if (this.Side.IsPartlyIn(Elem.Helper.ConnectionSide.Parallel))
                {
                    // use orientation of attached at pivot point
                    owningPivotPositionOrNull = this.Attached.AsUnboundedCenterline().NearestPointTo(owning.Joint.Position);

                    // Drops the pivot back onto the owning centerline; the offset between the two
                    // points gives the side on which the attached member lies.
                    var owningPivotDefiningPos = owningMember.AsUnboundedCenterline().NearestPointTo(owningPivotPositionOrNull);
                    // With zero offset the pivot lies on the owning axis, no direction can be
                    // formed, and the else branch falls back to the owning Y axis.
                    if (owningPivotDefiningPos.DistanceSquared(owningPivotPositionOrNull) > 0)
                    {
                        // derive plane normal from owning, and use nearest axis
                        var dir = owningPivotDefiningPos.AsDirectionTo(owningPivotPositionOrNull);
                        // Picks the attached X or Y axis, whichever is closer in angle to the
                        // offset direction. For example, an offset at 10° from X and 80° from Y
                        // selects X.
                        if (dir.AbsAngle(this.AttachedOrientation.X) < dir.AbsAngle(this.AttachedOrientation.Y))
                            this.OwningPlaneNormal = this.AttachedOrientation.X;
                        else this.OwningPlaneNormal = this.AttachedOrientation.Y;

                        // Same flip rule as in the cross case, so the chosen axis points
                        // consistently relative to the owning member.
                        if (owningPivotPositionOrNull.DirectedDistance(
                                this.OwningPlaneNormal,
                                owningPivotDefiningPos) > 0)
                        {
                            this.OwningPlaneNormal = this.OwningPlaneNormal.Opposite();
                        }
                    }
                    else this.OwningPlaneNormal = this.OwningOrientation.Y;
                }
            }

            // The three helpers below and MirrorDictionary all depend on OwningPlaneNormal having
            // been chosen above.
            this.AttachedProfileSides = this.GetAttachedProfileSides(this.AttachedOrientation, this.OwningPlaneNormal);
            this.AttachedPoslines = this.GetPoslines(this.AttachedProfileSides, this.AttachedMainProfile);
            this.AttachedDirections = this.GetAttachedDirections(this.AttachedOrientation, this.OwningPlaneNormal);
            // Reverse lookup from posline identifier to positioning, matching the key and value
            // types of PoslinePositionings.
            this.PoslinePositionings = this.AttachedPoslines.MirrorDictionary();

            // collect attached / owning touch pos
            this.TouchPositionOnAttached = this.Attached.PLines[this.AttachedPoslines[Steel.Positioning.Bottom]].ToUnboundedLine().NearestPointTo(owningPivotPositionOrNull);

            // Touch positions keyed by owning posline; the first entry added is the one TouchGap
            // measures from.
            this.TouchPositionsOnOwning = new Dictionary<Elem.Helper.IPLineIdentifier, Geom.IPosition>();
            // A wall has a single fixed posline and fixed sides, and its touch position is queried
            // with a null posline.
            if (this.OwningType == Own.OwningType.Wall)
            {
                this.MainOwningSide = Prof.ProfileSide.Tos;
                this.FirstOwningSide = Prof.ProfileSide.Nar;
                this.TouchPositionsOnOwning[Own.OwningFactory.WallPLine] = owning.GetTouchOn(null);
            }
            else
            {
                Geom.IDirection owningDir;
                var owningElem = this.Owning.Element as Elem.IAddinSectionElement;
                // For a locally mirrored owning element the Z axis is reversed, so the signed
                // angles below are measured the same way as for an unmirrored one.
                var owningElemMirrored = owningElem != null && owningElem.IsLocallyMirrored;
                owningDir = owningElemMirrored ? this.OwningOrientation.Z.Opposite() : this.OwningOrientation.Z;
                // Signed angle in degrees from the owning Y axis to the plane normal, about
                // owningDir.
                var angle = this.OwningOrientation.Y.OrientedAngle(this.OwningPlaneNormal, owningDir);
                // Quarter sectors: [-45, 45] gives Tos, (45, 135) gives Nal, (-135, -45) gives
                // Nar, and anything else, including exactly ±135, gives Bos. For example, 90 gives
                // Nal and 180 gives Bos.
                if (-45 <= angle && angle <= 45)
                {
                    this.MainOwningSide = Prof.ProfileSide.Tos;
                }
                else if (45 < angle && angle < 135)
                {
                    this.MainOwningSide = Prof.ProfileSide.Nal;
                }
                else if (-135 < angle && angle < -45)
                {
                    this.MainOwningSide = Prof.ProfileSide.Nar;
                }
                else
                {
                    this.MainOwningSide = Prof.ProfileSide.Bos;
                }

                // In the cross case the reference normal is the attached Z axis; otherwise it is
                // built from owningDir and the plane normal.
                var firstNormal = this.Side.IsPartlyIn(Elem.Helper.ConnectionSide.Cross)
                    ? this.AttachedOrientation.Z
                    : owningDir.Orthogonal(this.OwningPlaneNormal);
                // Sorted into the same four sectors as MainOwningSide.
                var firstAngle = this.OwningOrientation.Y.OrientedAngle(firstNormal, owningDir);
                if (-45 <= firstAngle && firstAngle <= 45)
                {
                    this.FirstOwningSide = Prof.ProfileSide.Tos;
                }
                else if (45 < firstAngle && firstAngle < 135)
                {
                    this.FirstOwningSide = Prof.ProfileSide.Nal;
                }
                else if (-135 < firstAngle && firstAngle < -45)
                {
                    this.FirstOwningSide = Prof.ProfileSide.Nar;
                }
                else
                {
                    this.FirstOwningSide = Prof.ProfileSide.Bos;
                }

                // The outer posline of the main side is inserted first, so TouchGap later measures
                // from it.
                var mainPLine = OwningMajorProfileOrNull.PLines.GetOuter(this.MainOwningSide);
                this.TouchPositionsOnOwning[mainPLine] = owning.GetTouchOn(mainPLine);
                // This is the inner posline of MainOwningSide; FirstOwningSide is not used for
                // these lookups.
                var firstPLine = OwningMajorProfileOrNull.PLines.GetInner(this.MainOwningSide);
                this.TouchPositionsOnOwning[firstPLine] = owning.GetTouchOn(firstPLine);
                // NA is added only when it is not already one of the two lines above, so an
                // existing entry is kept.
                if (!TouchPositionsOnOwning.ContainsKey(Elem.Helper.PLineIdentifiers.NA))
                {
                    var na = Elem.Helper.PLineIdentifiers.NA;
                    this.TouchPositionsOnOwning[na] = owning.GetTouchOn(na);
                }
            }

            // Signed distance along OwningPlaneNormal between the first owning touch position and
            // the attached touch position.
            this.TouchGap = this.TouchPositionsOnOwning.First().Value
                .DirectedDistance(this.OwningPlaneNormal, this.TouchPositionOnAttached);

            // All three alignment flags start as false, and because the properties are get-only
            // they cannot change after this.
            this.CenterAligned = false;
            this.FirstSideAligned = false;
            this.SecondSideAligned = false;
        }

        protected Elem.IAddinSectionElement Attached { get; }

        protected Own.IOwning Owning { get; }

        public Own.OwningType OwningType { get; }

        public Prof.IProfile AttachedMainProfile { get; }

        /// <summary>
        /// For walls this is read as the owning's ProfileOrNull; the non-wall branch dereferences
        /// it without a null check.
        /// </summary>
        public Prof.IProfile OwningMajorProfileOrNull { get; }

        public Geom.IOrientation AttachedOrientation { get; }

        public Geom.IOrientation OwningOrientation { get; }

        public Elem.Helper.ConnectionSide Side { get; }

        public IDictionary<Steel.Positioning, Prof.ProfileSide> AttachedProfileSides { get; }

        public IDictionary<Steel.Positioning, Elem.Helper.IPLineIdentifier> AttachedPoslines { get; }

        public IDictionary<Steel.Positioning, Geom.IDirection> AttachedDirections { get; }

        /// <summary>
        /// Inverse of AttachedPoslines, built with MirrorDictionary.
        /// </summary>
        public IDictionary<Elem.Helper.IPLineIdentifier, Steel.Positioning> PoslinePositionings { get; }

        /// <summary>
        /// Unit direction across the connection plane that every sector choice in this class is
        /// based on.
        /// </summary>
        public Geom.IDirection OwningPlaneNormal { get; }

        public double Angle { get; }

        /// <summary>
        /// Gap along OwningPlaneNormal between the touch on the owning and the touch on the
        /// attached member; its sign depends on the flips applied to the normal.
        /// </summary>
        public double TouchGap { get; }

        public double AttachedTrueCutLength { get; }

        /// <summary>
        /// Remains 0 for walls.
        /// </summary>
        public double OwningTrueCutLength { get; }

        /// <summary>
        /// Null for walls.
        /// </summary>
        public Geom.IBoundedLine OwningBoundedLine { get; }

        public Prof.ProfileSide MainOwningSide { get; }

        public Prof.ProfileSide FirstOwningSide { get; }

        public Geom.IPosition TouchPositionOnAttached { get; }

        public IDictionary<Elem.Helper.IPLineIdentifier, Geom.IPosition> TouchPositionsOnOwning { get; }

        public bool CenterAligned { get; }

        public bool FirstSideAligned { get; }

        public bool SecondSideAligned { get; }

        /// <summary>
        /// Reads the start point from the attached element's own posline, so the identifier must be
        /// one that the attached element actually holds.
        /// </summary>
        public Geom.IPosition GetStartOfPLine(Elem.Helper.IPLineIdentifier pLine)
        {
            return this.Attached.PLines[pLine].Start;
        }

        /// <summary>
        /// Maps each positioning to a side of the attached profile, based on the signed angle from
        /// the attached Y axis to the plane normal about the attached Z axis.
        /// </summary>
        private IDictionary<Steel.Positioning, Prof.ProfileSide> GetAttachedProfileSides(
            Geom.IOrientation attachedOrientation,
            Geom.IDirection owningPlaneNormal)
        {
            var orientedAngle = attachedOrientation.Y.OrientedAngle(owningPlaneNormal, attachedOrientation.Z);
            if (-45 <= orientedAngle && orientedAngle <= 45)
            {
                // first side top
                return new Dictionary<Steel.Positioning, Prof.ProfileSide>
                           {
                               { Steel.Positioning.Top, Prof.ProfileSide.Tos },
                               { Steel.Positioning.FirstSide, Prof.ProfileSide.Nar },
                               { Steel.Positioning.Bottom, Prof.ProfileSide.Bos },
                               { Steel.Positioning.SecondSide, Prof.ProfileSide.Nal },
                           };
            }

            // Reached only when the first check failed, so in practice this covers angles strictly
            // between -135 and -45.
            if (-135 < orientedAngle && orientedAngle < 45)
            {
                // top top
                return new Dictionary<Steel.Positioning, Prof.ProfileSide>
                           {
                               { Steel.Positioning.Top, Prof.ProfileSide.Nar },
                               { Steel.Positioning.FirstSide, Prof.ProfileSide.Bos },
                               { Steel.Positioning.Bottom, Prof.ProfileSide.Nal },
                               { Steel.Positioning.SecondSide, Prof.ProfileSide.Tos },
                           };
            }

            // Covers (45, 135). Exactly ±135 and anything beyond falls through to the bottom-top
            // mapping.
            if (45 < orientedAngle && orientedAngle < 135)
            {
                // second top
                return new Dictionary<Steel.Positioning, Prof.ProfileSide>
                           {
                               { Steel.Positioning.Top, Prof.ProfileSide.Nal },
                               { Steel.Positioning.FirstSide, Prof.ProfileSide.Tos },
                               { Steel.Positioning.Bottom, Prof.ProfileSide.Nar },
                               { Steel.Positioning.SecondSide, Prof.ProfileSide.Bos },
                           };
            }

            // bottom top
            return new Dictionary<Steel.Positioning, Prof.ProfileSide>
                       {
                           { Steel.Positioning.Top, Prof.ProfileSide.Bos },
                           { Steel.Positioning.FirstSide, Prof.ProfileSide.Nal },
                           { Steel.Positioning.Bottom, Prof.ProfileSide.Tos },
                           { Steel.Positioning.SecondSide, Prof.ProfileSide.Nar },
                       };
        }

        /// <summary>
        /// Gives four outer poslines, four central poslines and four fixed NA..ND entries, 12 keys
        /// in all, looked up on the attached main profile.
        /// </summary>
        private IDictionary<Steel.Positioning, Elem.Helper.IPLineIdentifier> GetPoslines(
            IDictionary<Steel.Positioning, Prof.ProfileSide> profileSides,
            Prof.IProfile profile)
        {
            return new Dictionary<Steel.Positioning, Elem.Helper.IPLineIdentifier>
                       {
                           { Steel.Positioning.Top, profile.PLines.GetOuter(profileSides[Steel.Positioning.Top]) },
                           { Steel.Positioning.Bottom, profile.PLines.GetOuter(profileSides[Steel.Positioning.Bottom]) },
                           { Steel.Positioning.FirstSide, profile.PLines.GetOuter(profileSides[Steel.Positioning.FirstSide]) },
                           { Steel.Positioning.SecondSide, profile.PLines.GetOuter(profileSides[Steel.Positioning.SecondSide]) },
                           { Steel.Positioning.CenterTop, profile.PLines.GetCentral(profileSides[Steel.Positioning.Top]) },
                           { Steel.Positioning.CenterBottom, profile.PLines.GetCentral(profileSides[Steel.Positioning.Bottom]) },
                           { Steel.Positioning.CenterFirstSide, profile.PLines.GetCentral(profileSides[Steel.Positioning.FirstSide]) },
                           { Steel.Positioning.CenterSecondSide, profile.PLines.GetCentral(profileSides[Steel.Positioning.SecondSide]) },
                           { Steel.Positioning.CenterNA, Elem.Helper.PLineIdentifiers.NA }, // fixed poslines seen from owning
                           { Steel.Positioning.CenterNB, Elem.Helper.PLineIdentifiers.NB }, // fixed poslines seen from owning
                           { Steel.Positioning.CenterNC, Elem.Helper.PLineIdentifiers.NC }, // fixed poslines seen from owning
                           { Steel.Positioning.CenterND, Elem.Helper.PLineIdentifiers.ND }, // fixed poslines seen from owning
                       };
        }

        /// <summary>
        /// Uses the same sectors as GetAttachedProfileSides and returns matching ±X or ±Y axes for
        /// each positioning; the constructor passes OwningPlaneNormal as the second argument.
        /// </summary>
        private IDictionary<Steel.Positioning, Geom.IDirection> GetAttachedDirections(
            Geom.IOrientation attachedOrientation,
            Geom.IDirection innerAnglePLineDirection)
        {
            var orientedAngle = attachedOrientation.Y.OrientedAngle(
                innerAnglePLineDirection,
                attachedOrientation.Z);
            if (-45 <= orientedAngle && orientedAngle <= 45)
            {
                // first side top
                return new Dictionary<Steel.Positioning, Geom.IDirection>
                           {
                               { Steel.Positioning.Top, attachedOrientation.Y },
                               { Steel.Positioning.FirstSide, attachedOrientation.X },
                               { Steel.Positioning.Bottom, attachedOrientation.Y.Opposite() },
                               { Steel.Positioning.SecondSide, attachedOrientation.X.Opposite() },
                           };
            }

            // As above, this effectively covers (-135, -45) because the first branch has already
            // returned.
            if (-135 < orientedAngle && orientedAngle < 45)
            {
                // top top
                return new Dictionary<Steel.Positioning, Geom.IDirection>
                           {
                               { Steel.Positioning.Top, attachedOrientation.X },
                               { Steel.Positioning.FirstSide, attachedOrientation.Y.Opposite() },
                               { Steel.Positioning.Bottom, attachedOrientation.X.Opposite() },
                               { Steel.Positioning.SecondSide, attachedOrientation.Y },
                           };
            }

            if (45 < orientedAngle && orientedAngle < 135)
            {
                // second top
                return new Dictionary<Steel.Positioning, Geom.IDirection>
                           {
                               { Steel.Positioning.Top, attachedOrientation.X.Opposite() },
                               { Steel.Positioning.FirstSide, attachedOrientation.Y },
                               { Steel.Positioning.Bottom, attachedOrientation.X },
                               { Steel.Positioning.SecondSide, attachedOrientation.Y.Opposite() },
                           };
            }

            // bottom top
            return new Dictionary<Steel.Positioning, Geom.IDirection>
                       {
                           { Steel.Positioning.Top, attachedOrientation.Y.Opposite() },
                           { Steel.Positioning.FirstSide, attachedOrientation.X.Opposite() },
                           { Steel.Positioning.Bottom, attachedOrientation.Y },
                           { Steel.Positioning.SecondSide, attachedOrientation.X },
                       };
        }
    }
}
