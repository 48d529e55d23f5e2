/*
 * Computes the geometry of a steel bracing member where it attaches to an owning element, and
 * exposes the results through several data interfaces. The constructor does all the work once: it
 * settles the two angle directions, derives the attached profile's sides, poslines and directions
 * from them, then fills in the owning sides, touch positions and alignment flags. Owners whose
 * type is not ProfilePhysical take a short path with fixed sides and a single touch position. All
 * results are get-only properties, so the object cannot change after construction.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.Extensions;
using System;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.ConnectionPoint
{
    /// <summary>
    /// Calculates the relevant geometric data for the point of the connection of the attached element and the owning element.
    /// The attached element is expected to be of steel and attaches at the structure end of the owning element.
    /// </summary>
    public class BracingSteelPreSelectionData : ISteelPreSelectionData, IAttachedSectionData, IOwningData, IReconstructionData
    {
        /// <summary>
        /// Steps run in a fixed order because each one reads earlier results: the owning angle
        /// direction may be flipped before the plane normal is derived from it, and
        /// AttachedDirections must exist before FirstOwningSide is chosen.
        /// </summary>
        public BracingSteelPreSelectionData(
            IAddinSectionElement attached,
            IOwning owning)
        {
            Attached = attached ?? throw new ArgumentNullException(nameof(attached));
            Owning = owning ?? throw new ArgumentNullException(nameof(owning));
            OwningType = owning.Type;

            #region Properties derived from input parameters

            Side = Owning.Side;

            IsAtStart = Side.IsPartlyIn(ConnectionSide.Start);

            AttachedMainProfile = ProfileProvider.GetAddinProfileOrNull(Attached);
            OwningMajorProfileOrNull = Owning.ProfileOrNull;

            AttachedOrientation = Attached.Orientation;
            OwningOrientation = Owning.Orientation;

            // At the start the attached Z is used as is; at any other side it is reversed, so the
            // direction used depends on which end touches the owning element.
            AttachedAngleDirection = IsAtStart ? AttachedOrientation.Z : AttachedOrientation.Z.Opposite();
            OwningAngleDirection = OwningOrientation.Z;

            // The angle between the two directions, folded below into the range up to 90 degrees.
            Angle = OwningAngleDirection.Angle(AttachedAngleDirection, 1);

            // Folding keeps the acute angle, for example 120 becomes 60, and reverses
            // OwningAngleDirection so that it still matches the folded value.
            if (Angle > 90)
            {
                Angle = 180 - Angle;
                OwningAngleDirection = OwningAngleDirection.Opposite();
            }

            // The gap between the touching elements is always zero here.
            TouchGap = 0;

            AttachedTrueCutLength = Attached.GetCutLength();

            #endregion

            #region Attached Profile Sides, Poslines and Directions

            // A direction within the attached profile's cross-section, built by two Orthogonal
            // steps from both angle directions; it picks which attached profile side becomes Top.
            AttachedInnerAnglePLineDirection
                = AttachedAngleDirection.Orthogonal(OwningAngleDirection).Orthogonal(AttachedAngleDirection);

            OwningPlaneNormal
                = OwningAngleDirection.Orthogonal(AttachedAngleDirection.Orthogonal(OwningAngleDirection));

            AttachedProfileSides
                = GetAttachedProfileSides(AttachedOrientation, AttachedInnerAnglePLineDirection);

            AttachedPoslines
                = GetPoslines(AttachedProfileSides, AttachedMainProfile);

            AttachedDirections
                = GetAttachedDirections(AttachedOrientation, AttachedInnerAnglePLineDirection);

            // Inverse lookup from a posline identifier back to its positioning.
            PoslinePositionings
                = AttachedPoslines.MirrorDictionary();

            #endregion

            #region Touches

            // The touch point on the attached element is its neutral start or end, matching the
            // side chosen for the angle direction.
            TouchPositionOnAttached = IsAtStart ? Attached.GetNeutralStart() : Attached.GetNeutralEnd();

            TouchPositionsOnOwning = new Dictionary<IPLineIdentifier, IPosition>();

            // Non-physical owners get fixed sides, one touch keyed by the wall posline and counted
            // as center aligned. The early return leaves OwningTrueCutLength at zero and
            // OwningBoundedLine at null.
            if (OwningType != OwningType.ProfilePhysical)
            {
                MainOwningSide = ProfileSide.Tos;

                FirstOwningSide = ProfileSide.Nar;

                TouchPositionsOnOwning[OwningFactory.WallPLine]
                    = owning.GetTouchOn(null);

                CenterAligned = true;

                FirstSideAligned = false;

                SecondSideAligned = false;

                return;
            }

            // From here the owning element must be an IAddinSectionElement, or the cast throws
            // InvalidCastException.
            OwningTrueCutLength = ((IAddinSectionElement)Owning.Element).GetCutLength();

            OwningBoundedLine = ((IAddinSectionElement)Owning.Element).AsBoundedCenterline();

            // A locally mirrored owning element measures its side angles about the reversed Z
            // axis.
            IDirection owningBracingDirection
                = Owning.Element is IAddinSectionElement { IsLocallyMirrored: true } 
                ? OwningOrientation.Z.Opposite() 
                : OwningOrientation.Z;


            // The oriented angle from owning Y to the plane normal picks the owning side the
            // bracing meets. For example 30 gives Tos, 90 gives Nal, -90 gives Nar, and 135 or 180
            // gives Bos.
            var owningBracingAngle = OwningOrientation.Y.OrientedAngle(OwningPlaneNormal, owningBracingDirection, 1);

            if (-45 <= owningBracingAngle && owningBracingAngle <= 45)
            {
                MainOwningSide = ProfileSide.Tos;
            }
            else if (45 < owningBracingAngle && owningBracingAngle < 135)
            {
                MainOwningSide = ProfileSide.Nal;
            }
            else if (-135 < owningBracingAngle && owningBracingAngle < -45)
            {
                MainOwningSide = ProfileSide.Nar;
            }
            else
            {
                MainOwningSide = ProfileSide.Bos;
            }

            // Uses the same buckets as MainOwningSide, applied to the attached first-side
            // direction, so the owning side that faces the attached first side can be compared
            // with it.
            var owningAttachedAngle
                = OwningOrientation.Y.OrientedAngle(AttachedDirections[Positioning.FirstSide], owningBracingDirection, 1);

            if (-45 <= owningAttachedAngle && owningAttachedAngle <= 45)
            {
                FirstOwningSide = ProfileSide.Tos;
            }
            else if (45 < owningAttachedAngle && owningAttachedAngle < 135)
            {
                FirstOwningSide = ProfileSide.Nal;
            }
            else if (-135 < owningAttachedAngle && owningAttachedAngle < -45)
            {
                FirstOwningSide = ProfileSide.Nar;
            }
            else
            {
                FirstOwningSide = ProfileSide.Bos;
            }

            // One touch position for each posline on the main owning side; this requires
            // OwningMajorProfileOrNull to be non-null on this path.
            foreach (IPLineIdentifier pline in OwningMajorProfileOrNull.PLines.GetAll(MainOwningSide))
            {
                TouchPositionsOnOwning[pline] = owning.GetTouchOn(pline);
            }

            // NA is added if the main side's poslines did not already include it, so a centre
            // touch position is always present for physical owners.
            if (!TouchPositionsOnOwning.ContainsKey(PLineIdentifiers.NA))
            {
                TouchPositionsOnOwning[PLineIdentifiers.NA] = owning.GetTouchOn(PLineIdentifiers.NA);

            }

            var attachedFirstPLine
                = AttachedPoslines[Positioning.FirstSide];
            var attachedSecondPLine
                = AttachedPoslines[Positioning.SecondSide];
            var owningFirstPLine
                = OwningMajorProfileOrNull.PLines.GetOuter(FirstOwningSide);
            var owningSecondPLine
                = OwningMajorProfileOrNull.PLines.GetOuter(FirstOwningSide.Opposite());

            // Two poslines count as aligned when their unbounded lines lie less than 1 unit apart.
            CenterAligned
                = Attached.PLines.NA.ToUnboundedLine()
                    .Distance(Owning.PLines.NA.ToUnboundedLine()) < 1;
            // The attached first-side outer posline is compared with the outer posline of
            // FirstOwningSide; the second side is compared with the opposite owning side.
            FirstSideAligned
                = Attached.PLines[attachedFirstPLine].ToUnboundedLine()
                    .Distance(Owning.PLines[owningFirstPLine].ToUnboundedLine()) < 1;
            SecondSideAligned
                = Attached.PLines[attachedSecondPLine].ToUnboundedLine()
                    .Distance(Owning.PLines[owningSecondPLine].ToUnboundedLine()) < 1;

            #endregion
        }

        protected IAddinSectionElement Attached { get; }

        protected IOwning Owning { get; }

        /// <inheritdoc />
        public OwningType OwningType { get; }
        /// <inheritdoc />
        public IProfile AttachedMainProfile { get; }

        /// <inheritdoc />
        public IProfile? OwningMajorProfileOrNull { get; }

        /// <inheritdoc />
        public IOrientation AttachedOrientation { get; }

        /// <inheritdoc />
        public IOrientation OwningOrientation { get; }

        private bool IsAtStart { get; }

        /// <inheritdoc />
        public ConnectionSide Side { get; }

        /// <inheritdoc />
        public IDictionary<Positioning, ProfileSide> AttachedProfileSides { get; }

        /// <inheritdoc />
        public IDictionary<Positioning, IPLineIdentifier> AttachedPoslines { get; }

        /// <inheritdoc />
        public IDictionary<Positioning, IDirection> AttachedDirections { get; }

        /// <inheritdoc />
        public IDictionary<IPLineIdentifier, Positioning> PoslinePositionings { get; }

        /// <summary>
        /// Attached Z, reversed when the connection is not at the start.
        /// </summary>
        private IDirection AttachedAngleDirection { get; }

        /// <summary>
        /// Owning Z, reversed when the raw angle exceeded 90 degrees.
        /// </summary>
        private IDirection OwningAngleDirection { get; }

        private IDirection AttachedInnerAnglePLineDirection { get; }

        /// <inheritdoc />
        public IDirection OwningPlaneNormal { get; }

        /// <inheritdoc />
        public double Angle { get; }

        /// <inheritdoc />
        public double TouchGap { get; }

        /// <inheritdoc />
        public double AttachedTrueCutLength { get; }

        /// <inheritdoc />
        public double OwningTrueCutLength { get; }

        /// <inheritdoc />
        public IBoundedLine OwningBoundedLine { get; }

        /// <inheritdoc />
        public ProfileSide MainOwningSide { get; }

        /// <inheritdoc />
        public ProfileSide FirstOwningSide { get; }

        /// <inheritdoc />
        public IPosition TouchPositionOnAttached { get; }

        /// <inheritdoc />
        public IDictionary<IPLineIdentifier, IPosition> TouchPositionsOnOwning { get; }

        /// <summary>
        /// True when the neutral axis lines of both elements nearly coincide; it is always true for
        /// non-physical owners.
        /// </summary>
        public bool CenterAligned { get; }

        /// <summary>
        /// Always false for non-physical owners.
        /// </summary>
        public bool FirstSideAligned { get; }

        /// <summary>
        /// Always false for non-physical owners.
        /// </summary>
        public bool SecondSideAligned { get; }

        /// <summary>
        /// Looks the posline up on the attached element, not on the owning one.
        /// </summary>
        public IPosition GetStartOfPLine(IPLineIdentifier pLine)
        {
            return Attached.PLines[pLine].Start;
        }

        /// <summary>
        /// Each of the four results rotates the same cycle Tos, Nar, Bos, Nal across Top,
        /// FirstSide, Bottom, SecondSide. An angle within 45 degrees of zero keeps the cycle
        /// unshifted, with Top as Tos.
        /// </summary>
        private IDictionary<Positioning, ProfileSide> GetAttachedProfileSides(
            IOrientation attachedOrientation,
            IDirection innerAnglePLineDirection)
        {
            var angle = attachedOrientation.Y.OrientedAngle(innerAnglePLineDirection, attachedOrientation.Z, 1);

            if (-45 <= angle && angle <= 45)
            {
                return new Dictionary<Positioning, ProfileSide>
                {
                    { Positioning.Top, ProfileSide.Tos },
                    { Positioning.FirstSide, ProfileSide.Nar },
                    { Positioning.Bottom, ProfileSide.Bos },
                    { Positioning.SecondSide, ProfileSide.Nal }
                };
            }

            // The earlier return already took angles from -45 to 45, so this branch only catches
            // angles between -135 and -45.
            if (-135 < angle && angle < 45)
            {
                return new Dictionary<Positioning, ProfileSide>
                {
                    { Positioning.Top, ProfileSide.Nar },
                    { Positioning.FirstSide, ProfileSide.Bos },
                    { Positioning.Bottom, ProfileSide.Nal },
                    { Positioning.SecondSide, ProfileSide.Tos }
                };
            }

            // Exactly -135 or 135 falls through to the last case, along with anything beyond them.
            if (45 < angle && angle < 135)
            {
                return new Dictionary<Positioning, ProfileSide>
                {
                    { Positioning.Top, ProfileSide.Nal },
                    { Positioning.FirstSide, ProfileSide.Tos },
                    { Positioning.Bottom, ProfileSide.Nar },
                    { Positioning.SecondSide, ProfileSide.Bos }
                };
            }

            // Angles of 135 degrees or more either way put Bos at Top.
            return new Dictionary<Positioning, ProfileSide>
            {
                { Positioning.Top, ProfileSide.Bos },
                { Positioning.FirstSide, ProfileSide.Nal },
                { Positioning.Bottom, ProfileSide.Tos },
                { Positioning.SecondSide, ProfileSide.Nar }
            };
        }

        /// <summary>
        /// The four sides map to their outer poslines and the four Center entries to central
        /// poslines of the same sides. The NA to ND entries are fixed whatever the orientation.
        /// </summary>
        private IDictionary<Positioning, IPLineIdentifier> GetPoslines(
            IDictionary<Positioning, ProfileSide> profileSides,
            IProfile profile)
        {
            return new Dictionary<Positioning, IPLineIdentifier>
            {
                { Positioning.Top, profile.PLines.GetOuter(profileSides[Positioning.Top]) },
                { Positioning.Bottom, profile.PLines.GetOuter(profileSides[Positioning.Bottom]) },
                { Positioning.FirstSide, profile.PLines.GetOuter(profileSides[Positioning.FirstSide]) },
                { Positioning.SecondSide, profile.PLines.GetOuter(profileSides[Positioning.SecondSide]) },
                { Positioning.CenterTop, profile.PLines.GetCentral(profileSides[Positioning.Top]) },
                { Positioning.CenterBottom, profile.PLines.GetCentral(profileSides[Positioning.Bottom]) },
                { Positioning.CenterFirstSide, profile.PLines.GetCentral(profileSides[Positioning.FirstSide]) },
                { Positioning.CenterSecondSide, profile.PLines.GetCentral(profileSides[Positioning.SecondSide]) },
                { Positioning.CenterNA, PLineIdentifiers.NA },
                { Positioning.CenterNB, PLineIdentifiers.NB },
                { Positioning.CenterNC, PLineIdentifiers.NC },
                { Positioning.CenterND, PLineIdentifiers.ND },
            };
        }

        /// <summary>
        /// Uses the same angle and buckets as GetAttachedProfileSides, so each side stays paired
        /// with its direction: Tos with Y, Nar with X, Bos with -Y, and Nal with -X.
        /// </summary>
        private IDictionary<Positioning, IDirection> GetAttachedDirections(
            IOrientation attachedOrientation,
            IDirection innerAnglePLineDirection)
        {
            var angle = attachedOrientation.Y.OrientedAngle(innerAnglePLineDirection, attachedOrientation.Z, 1);

            if (-45 <= angle && angle <= 45)
            {
                return new Dictionary<Positioning, IDirection>
                {
                    { Positioning.Top, attachedOrientation.Y },
                    { Positioning.FirstSide, attachedOrientation.X },
                    { Positioning.Bottom, attachedOrientation.Y.Opposite() },
                    { Positioning.SecondSide, attachedOrientation.X.Opposite() }
                };
            }

            if (-135 < angle && angle < 45)
            {
                return new Dictionary<Positioning, IDirection>
                {
                    { Positioning.Top, attachedOrientation.X },
                    { Positioning.FirstSide, attachedOrientation.Y.Opposite() },
                    { Positioning.Bottom, attachedOrientation.X.Opposite() },
                    { Positioning.SecondSide, attachedOrientation.Y }
                };
            }

            if (45 < angle && angle < 135)
            {
                return new Dictionary<Positioning, IDirection>
                {
                    { Positioning.Top, attachedOrientation.X.Opposite() },
                    { Positioning.FirstSide, attachedOrientation.Y },
                    { Positioning.Bottom, attachedOrientation.X },
                    { Positioning.SecondSide, attachedOrientation.Y.Opposite() }
                };
            }

            return new Dictionary<Positioning, IDirection>
            {
                { Positioning.Top, attachedOrientation.Y.Opposite() },
                { Positioning.FirstSide, attachedOrientation.X.Opposite() },
                { Positioning.Bottom, attachedOrientation.Y },
                { Positioning.SecondSide, attachedOrientation.X }
            };
        }
    }
}
