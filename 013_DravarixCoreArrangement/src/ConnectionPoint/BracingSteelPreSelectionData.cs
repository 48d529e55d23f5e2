/*
 * Gathers the geometry needed to choose steelwork where an attached member meets its owning
 * member. It covers the angle between their axes, how the attached's sides and p-lines map onto
 * fixed positionings, which side of the owning faces the attached, and the touch positions on the
 * owning. The constructor computes the two angle directions first because the plane normal, the
 * side maps and the owning-side bins are all derived from them. Non-steel owners stop early with
 * fixed sides and a single touch position. Steel owners go on to bin angles and to test whether
 * the p-lines line up.
 */
using System;
using System.Collections.Generic;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Owning;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Design;

namespace Dravarix.Core.Arrangement.ConnectionPoint
{
    public class BracingSteelPreSelectionData : ISteelPreSelectionData
    {
        protected IAddinSectionElement Attached { get; }
        protected IOwning Owning { get; }

        public OwningType OwningType { get; }
        public IProfile AttachedMainProfile { get; }
        public IProfile OwningMajorProfileOrNull { get; }
        public IOrientation AttachedOrientation { get; }
        public IOrientation OwningOrientation { get; }

        /// <summary>
        /// True when Side includes the start flag or either start surroundings flag; it decides
        /// which end of the attached gives the angle direction and the touch position.
        /// </summary>
        private bool IsAtStart { get; }

        // Side the attached connects from (start or end of base path, or at it's surroundings)
        public ConnectionSide Side { get; }

        // Assignment between orientation side and the attached profile side
        public IDictionary<Positioning, ProfileSide> AttachedProfileSides { get; }

        // Assignment between the poslines (attached profile) and the orientation
        public IDictionary<Positioning, IPLineIdentifier> AttachedPoslines { get; }

        // Assignment between the orientation side and the orientation direction
        public IDictionary<Positioning, IDirection> AttachedDirections { get; }

        // Mirrord dictionary above
        public IDictionary<IPLineIdentifier, Positioning> PoslinePositionings { get; }

        // Direction of plate of the attached in the angle
        private IDirection AttachedAngleDirection { get; }
        /// <summary>
        /// The owning Z axis, reversed in the constructor when needed so that the angle to the
        /// attached direction is at most 90.
        /// </summary>
        private IDirection OwningAngleDirection { get; }
        // Direction of p-lines of the attached in the angle
        private IDirection AttachedInnerAnglePLineDirection { get; }
        /// <summary>
        /// Derived from both angle directions; the constructor bins its angle about the owning axis
        /// to choose MainOwningSide.
        /// </summary>
        public IDirection OwningPlaneNormal { get; }

        /// <summary>
        /// Degrees between the two angle directions after folding, so a raw 120 is stored as 60.
        /// </summary>
        public double Angle { get; }
        public double TouchGap { get; }
        public double AttachedTrueCutLength { get; }
        /// <summary>
        /// Stays 0 when the owning is not steel, because the constructor returns before assigning
        /// it.
        /// </summary>
        public double OwningTrueCutLength { get; }

        public ProfileSide MainOwningSide { get; }

        public ProfileSide FirstOwningSide { get; }

        public IPosition TouchPositionOnAttached { get; }

        /// <summary>
        /// Steel owners get one entry for each p-line returned for MainOwningSide; other owners get
        /// a single entry keyed by the wall p-line.
        /// </summary>
        public IDictionary<IPLineIdentifier, IPosition> TouchPositionsOnOwning { get; }

        /// <summary>
        /// Always false for non-steel owners.
        /// </summary>
        public bool FirstSideAligned { get; }
        public bool SecondSideAligned { get; }

        /// <param name="attached">Attached to owning</param>
        /// <param name="owning">Owning</param>
        public BracingSteelPreSelectionData(IAddinSectionElement attached,
                                                IOwning owning)
        {
            // A null argument throws before any property is set.
            Attached = attached ?? throw new ArgumentNullException(nameof(attached));
            Owning = owning ?? throw new ArgumentNullException(nameof(owning));

            OwningType = owning.Type;
            Side = Owning.Side;
            // Uses a partial match, so a side that combines a start flag with other flags still
            // counts as start.
            IsAtStart = Side.IsPartlyIn(ConnectionSide.Start | ConnectionSide.SurroundingsStartBottom |
                                        ConnectionSide.SurroundingsStartTop);
            AttachedMainProfile = ProfileProvider.GetAddinProfileOrNull(Attached);
            OwningMajorProfileOrNull = owning.ProfileOrNull;
            AttachedOrientation = Attached.Orientation;
            OwningOrientation = owning.Orientation;

            // At the end the axis is reversed, so the direction used depends on which end of the
            // attached connects.
            AttachedAngleDirection = IsAtStart ? AttachedOrientation.Z : AttachedOrientation.Z.Opposite();
            OwningAngleDirection = OwningOrientation.Z;

            Angle = OwningAngleDirection.Angle(AttachedAngleDirection);
            // Folds an obtuse angle into its acute partner; flipping OwningAngleDirection keeps
            // the stored direction consistent with the folded value, and the inner-angle and
            // plane-normal directions below are built from it.
            if (Angle > 90)
            {
                Angle = 180 - Angle;
                OwningAngleDirection = OwningAngleDirection.Opposite();
            }

            // No gap is computed here; it is always zero.
            TouchGap = 0.0;
            AttachedTrueCutLength = Attached.GetCutLength();

            // Plane normal
            AttachedInnerAnglePLineDirection = AttachedAngleDirection.Orthogonal(OwningAngleDirection).Orthogonal(AttachedAngleDirection);
            // Both derived directions must exist before the side maps, because
            // GetAttachedProfileSides and GetAttachedDirections take the inner-angle p-line
            // direction.
            OwningPlaneNormal = OwningAngleDirection.Orthogonal(AttachedAngleDirection.Orthogonal(OwningAngleDirection));

            // The profile-side map and the direction map are chosen by the same angle bins, and
            // the p-line map is read from the side map, so all three agree for each positioning.
            AttachedProfileSides = GetAttachedProfileSides(AttachedOrientation, AttachedInnerAnglePLineDirection);
            AttachedPoslines = GetPoslines(AttachedProfileSides, AttachedMainProfile);
            AttachedDirections = GetAttachedDirections(AttachedOrientation, AttachedInnerAnglePLineDirection);
            // Reverse lookup from p-line identifier to positioning.
            PoslinePositionings = AttachedPoslines.MirrorDictionary();

            // The neutral point at the connecting end, matching IsAtStart.
            TouchPositionOnAttached = IsAtStart ? Attached.GetNeutralStart() : Attached.GetNeutralEnd();

            TouchPositionsOnOwning = new Dictionary<IPLineIdentifier, IPosition>();

            // Any non-steel owner gets fixed sides and one touch position, then returns before the
            // owning profile's p-lines are read.
            if (OwningType != OwningType.Steel)
            {
                MainOwningSide = ProfileSide.Left;
                FirstOwningSide = ProfileSide.Bottom;
                TouchPositionsOnOwning[OwningFactory.WallPLine] = owning.GetTouchOn();
                FirstSideAligned = false;
                SecondSideAligned = false;
                return;
            }

            OwningTrueCutLength = ((IAddinSectionElement)owning.Element).GetCutLength();

            // Angle of the attached orthogonal to the owning y.
            IDirection direction = owning.Element is IStraightStructuralGenericSection sgs && sgs.LocallyMirrored
                ? OwningOrientation.Z.Opposite()
                : OwningOrientation.Z;
            // The axis about which the angle is measured is reversed for a locally mirrored
            // straight section, so the sign of d, and with it Top versus Bottom, follows the
            // mirroring.
            double d = OwningOrientation.Y.OrientedAngle(OwningPlaneNormal, direction);
            // Four 90-degree bins: d = 30 gives Left, 100 gives Top, -100 gives Bottom, and 170
            // gives Right. Exactly ±45 falls to Left and exactly ±135 falls to Right.
            if (-45 <= d && d <= 45)
                MainOwningSide = ProfileSide.Left;
            else if (45 < d && d < 135)
                MainOwningSide = ProfileSide.Top;
            else if (-135 < d && d < -45)
                MainOwningSide = ProfileSide.Bottom;
            else
                MainOwningSide = ProfileSide.Right;

            // How far does the first side point
            double d2 = OwningOrientation.Y.OrientedAngle(AttachedDirections[Positioning.Right], direction);
            // Same bins applied to the attached's Right direction; for example, d2 = -60 gives
            // Bottom.
            if (-45 <= d2 && d2 <= 45)
                FirstOwningSide = ProfileSide.Left;
            else if (45 < d2 && d2 < 135)
                FirstOwningSide = ProfileSide.Top;
            else if (-135 < d2 && d2 < -45)
                FirstOwningSide = ProfileSide.Bottom;
            else
                FirstOwningSide = ProfileSide.Right;

            // We determine if we are aligned
            foreach (var poslineId in OwningMajorProfileOrNull.PLines.GetAll(MainOwningSide))
                TouchPositionsOnOwning[poslineId] = owning.GetTouchOn(poslineId);

            // The Right and Left positionings name the attached's outer p-lines on opposite sides;
            // each is paired with the owning's outer p-line on FirstOwningSide or on the opposite
            // side.
            IPLineIdentifier attachedFirstPLine = AttachedPoslines[Positioning.Right];
            IPLineIdentifier attachedSecondPLine = AttachedPoslines[Positioning.Left];
            IPLineIdentifier owningPLine = OwningMajorProfileOrNull.PLines.GetOuter(FirstOwningSide);
            IPLineIdentifier owningPLine2 = OwningMajorProfileOrNull.PLines.GetOuter(FirstOwningSide.Opposite());
            // The attached p-line is extended to an unbounded line while the owning one stays a
            // bounded segment, so alignment means the extended attached line passes within 1.0 of
            // the owning segment.
            FirstSideAligned = Attached.PLines[attachedFirstPLine].ToUnboundedLine().Distance(owning.PLines[owningPLine].ToBoundedLine()) < 1.0;
            SecondSideAligned = Attached.PLines[attachedSecondPLine].ToUnboundedLine().Distance(owning.PLines[owningPLine2].ToBoundedLine()) < 1.0;
        }

        /// <param name="attachedOrientation">Orientation of the attached</param>
        /// <param name="innerAnglePLineDirection">Normal of the plane</param>
        private IDictionary<Positioning, ProfileSide> GetAttachedProfileSides(IOrientation attachedOrientation, IDirection innerAnglePLineDirection)
        {
            // The same value is computed in GetAttachedDirections, so the side map and the
            // direction map always come from the same case.
            double d = attachedOrientation.Y.OrientedAngle(innerAnglePLineDirection, attachedOrientation.Z);
            // For example, d = 10 maps the Top positioning to the profile's Left side.
            if (-45 <= d && d <= 45)
                return new Dictionary<Positioning, ProfileSide>
                {
                    { Positioning.Top, ProfileSide.Left },
                    { Positioning.Right, ProfileSide.Bottom },
                    { Positioning.Bottom, ProfileSide.Right },
                    { Positioning.Left, ProfileSide.Top },
                };
            
            // Values from -45 to 45 have already returned, so this case is taken only for d
            // strictly between -135 and -45.
            if (-135 < d && d < 45)
                return new Dictionary<Positioning, ProfileSide>
                {
                    { Positioning.Top, ProfileSide.Bottom },
                    { Positioning.Right, ProfileSide.Right },
                    { Positioning.Bottom, ProfileSide.Top },
                    { Positioning.Left, ProfileSide.Left },
                };
            
            // For example, d = 90 maps each positioning to the profile side of the same name.
            if (45 < d && d < 135)
                return new Dictionary<Positioning, ProfileSide>
                {
                    { Positioning.Top, ProfileSide.Top },
                    { Positioning.Right, ProfileSide.Left },
                    { Positioning.Bottom, ProfileSide.Bottom },
                    { Positioning.Left, ProfileSide.Right },
                };

            // All remaining values, including exactly ±135 and anything at or beyond them, map Top
            // to Right.
            return new Dictionary<Positioning, ProfileSide>
            {
                { Positioning.Top, ProfileSide.Right },
                { Positioning.Right, ProfileSide.Top },
                { Positioning.Bottom, ProfileSide.Left },
                { Positioning.Left, ProfileSide.Bottom },
            };
        }

        /// <summary>
        /// The first four entries are the outer p-lines and the next four the central p-lines of
        /// the sides chosen for Top, Bottom, Right and Left. The last four are fixed identifiers
        /// from the resolver and do not depend on orientation.
        /// </summary>
        private IDictionary<Positioning, IPLineIdentifier> GetPoslines(IDictionary<Positioning, ProfileSide> profileSides, IProfile profile)
        {
            // The dictionary indexer throws if any of the four base positionings is missing; each
            // map from GetAttachedProfileSides contains all four.
            return new Dictionary<Positioning, IPLineIdentifier>
            {
                { Positioning.Top, profile.PLines.GetOuter(profileSides[Positioning.Top]) },
                { Positioning.Bottom, profile.PLines.GetOuter(profileSides[Positioning.Bottom]) },
                { Positioning.Right, profile.PLines.GetOuter(profileSides[Positioning.Right]) },
                { Positioning.Left, profile.PLines.GetOuter(profileSides[Positioning.Left]) },
                { Positioning.TopRight2, profile.PLines.GetCentral(profileSides[Positioning.Top]) },
                { Positioning.BottomLeftCenter, profile.PLines.GetCentral(profileSides[Positioning.Bottom]) },
                { Positioning.LeftTopCenter, profile.PLines.GetCentral(profileSides[Positioning.Right]) },
                { Positioning.ToShearNode, profile.PLines.GetCentral(profileSides[Positioning.Left]) },
                { Positioning.OverNext, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.TopRight) },
                { Positioning.OverNext2, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.BottomLeftCenter) },
                { Positioning.Straight, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.LeftTopCenter) },
                { Positioning.Straight2, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.ToShearNode) }
            };
        }

        /// <summary>
        /// Returns, for each positioning, the attached's X or Y axis or its opposite, choosing the
        /// case by the same d bins as GetAttachedProfileSides.
        /// </summary>
        private IDictionary<Positioning, IDirection> GetAttachedDirections(IOrientation attachedOrientation, IDirection innerAnglePLineDirection)
        {
            double d = attachedOrientation.Y.OrientedAngle(innerAnglePLineDirection, attachedOrientation.Z);
            // For example, d = 0 points Right along attached X; the constructor bins that
            // direction to find FirstOwningSide.
            if (-45 <= d && d <= 45)
                return new Dictionary<Positioning, IDirection>
                {
                    { Positioning.Top, attachedOrientation.Y },
                    { Positioning.Right, attachedOrientation.X },
                    { Positioning.Bottom, attachedOrientation.Y.Opposite() },
                    { Positioning.Left, attachedOrientation.X.Opposite() },
                };

            // As in GetAttachedProfileSides, this case is reached only for d between -135 and -45.
            if (-135 < d && d < 45)
                return new Dictionary<Positioning, IDirection>
                {
                    { Positioning.Top, attachedOrientation.X },
                    { Positioning.Right, attachedOrientation.Y.Opposite() },
                    { Positioning.Bottom, attachedOrientation.X.Opposite() },
                    { Positioning.Left, attachedOrientation.Y },
                };

            // Between 45 and 135, the Right positioning follows attached Y.
            if (45 < d && d < 135)
                return new Dictionary<Positioning, IDirection>
                {
                    { Positioning.Top, attachedOrientation.X.Opposite() },
                    { Positioning.Right, attachedOrientation.Y },
                    { Positioning.Bottom, attachedOrientation.X },
                    { Positioning.Left, attachedOrientation.Y.Opposite() },
                };

            // For |d| of 135 or more, Right points along the reversed X axis.
            return new Dictionary<Positioning, IDirection>
            {
                { Positioning.Top, attachedOrientation.Y.Opposite() },
                { Positioning.Right, attachedOrientation.X.Opposite() },
                { Positioning.Bottom, attachedOrientation.Y },
                { Positioning.Left, attachedOrientation.X },
            };
        }
    }
}
