/*
 * Gathers the geometric facts used to choose a connection for an addin that meets its owning
 * element, all computed once in the constructor. The attached Y axis is compared with the owning Z
 * to decide between two sets of static tables. One set is for normal orientation and the other for
 * side orientation, and each maps positionings to profile sides, plines and directions. For a
 * Model owning, the side of the owning that is met, the touch positions on its plines and the
 * alignment of the addin's flanks are measured from the orientations. For any other owning, fixed
 * sides and a single wall touch position are used instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Identification.Reconstruction;
using Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Data;
using Dravarix.Core.Arrangement.Owning;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;

namespace Dravarix.Core.Arrangement.ConnectionPoint
{
    /// <summary>
    /// <see cref="ISteelPreSelectionData"/> for a material-connected
    /// addin that is not bracing on a non-floor steel
    /// </summary>
    public class RegularSteelPreSelectionData : ISteelPreSelectionData, IAttachedSectionData, IOwningData, IReconstructionData
    {
        /// <summary>
        /// For normal orientation, Top runs along attached Y and First along attached X, with
        /// Bottom and Second as their opposites.
        /// </summary>
        private static IDictionary<Positioning, IDirection> GetNormalOrientedAttachedDirectionsFor(IOrientation attachedOrientation)
        {
            return new Dictionary<Positioning, IDirection>()
            {
                { Positioning.Top, attachedOrientation.Y },
                { Positioning.Bottom, attachedOrientation.Y.Opposite() },
                { Positioning.First, attachedOrientation.X },
                { Positioning.Second, attachedOrientation.X.Opposite() }
            };
        }

        /// <summary>
        /// For side orientation the roles turn a quarter: Top runs against attached X, Bottom along
        /// it, and First and Second follow attached Y.
        /// </summary>
        private static IDictionary<Positioning, IDirection> GetSideOrientedAttachedDirectionsFor(IOrientation attachedOrientation)
        {
            return new Dictionary<Positioning, IDirection>()
            {
                { Positioning.Top, attachedOrientation.X.Opposite() },
                { Positioning.Bottom, attachedOrientation.X },
                { Positioning.First, attachedOrientation.Y },
                { Positioning.Second, attachedOrientation.Y.Opposite() }
            };
        }

        /// <summary>
        /// For normal orientation these keep the profile's own sides, with Top as Up and First as
        /// Inner, to match the directions from GetNormalOrientedAttachedDirectionsFor.
        /// </summary>
        private static IDictionary<Positioning, ProfileSide> NormalOrientedAttachedProfileSides { get; } = new Dictionary<Positioning, ProfileSide>()
            {
                { Positioning.Top, ProfileSide.Up },
                { Positioning.Bottom, ProfileSide.Down },
                { Positioning.First, ProfileSide.Inner },
                { Positioning.Second, ProfileSide.Outer }
            };

        /// <summary>
        /// For side orientation, Top and Bottom become Outer and Inner and First and Second become
        /// Up and Down, matching the turned directions from GetSideOrientedAttachedDirectionsFor.
        /// </summary>
        private static IDictionary<Positioning, ProfileSide> SideOrientedAttachedProfileSides { get; } = new Dictionary<Positioning, ProfileSide>()
            {
                { Positioning.Top, ProfileSide.Outer },
                { Positioning.Bottom, ProfileSide.Inner },
                { Positioning.First, ProfileSide.Up },
                { Positioning.Second, ProfileSide.Down }
            };

        /// <summary>
        /// The corner positionings combine the matching edge plines, and Center, NeutralAxis,
        /// ShearCenter and Origin map to the same pline in both orientation tables.
        /// </summary>
        private static IDictionary<Positioning, IPLineIdentifier> NormalOrientedAttachedPoslines { get; } = new Dictionary<Positioning, IPLineIdentifier>()
            {
                { Positioning.Top, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.Top) },
                { Positioning.Bottom, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.Bottom) },
                { Positioning.First, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.Inner) },
                { Positioning.Second, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.Outer) },
                { Positioning.TopFirst, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.TopInner) },
                { Positioning.BottomSecond, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.BottomOuter) },
                { Positioning.BottomFirst, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.BottomInner) },
                { Positioning.TopSecond, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.TopOuter) },
                { Positioning.Center, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.Center) },
                { Positioning.NeutralAxis, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.NeutralAxis) },
                { Positioning.ShearCenter, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.ShearCenter) },
                { Positioning.Origin, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.Origin) }
            };

        /// <summary>
        /// The edges are swapped as in SideOrientedAttachedProfileSides, so Top is Outer and First
        /// is Top, and the corner entries are remapped to follow.
        /// </summary>
        private static IDictionary<Positioning, IPLineIdentifier> SideOrientedAttachedPoslines { get; } = new Dictionary<Positioning, IPLineIdentifier>()
            {
                { Positioning.Top, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.Outer) },
                { Positioning.Bottom, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.Inner) },
                { Positioning.First, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.Top) },
                { Positioning.Second, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.Bottom) },
                { Positioning.TopFirst, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.TopOuter) },
                { Positioning.BottomSecond, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.BottomInner) },
                { Positioning.BottomFirst, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.TopInner) },
                { Positioning.TopSecond, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.BottomOuter) },
                { Positioning.Center, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.Center) },
                { Positioning.NeutralAxis, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.NeutralAxis) },
                { Positioning.ShearCenter, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.ShearCenter) },
                { Positioning.Origin, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.Origin) }
            };

        /// <summary>
        /// The addin to be connected.
        /// </summary>
        protected IAddinSectionElement Attached { get; }

        /// <summary>
        /// The element to which the addin is connected
        /// or a dummy that represents the owning wall.
        /// </summary>
        protected IOwning Owning { get; }

        /// <summary>
        /// The <see cref="OwningType"/> of <see cref="Owning"/>
        /// </summary>
        public OwningType OwningType { get; }

        /// <summary>
        /// <see cref="Profiles.ProfileProvider.GetAddinProfileOrNull(IAddinModel)"/>
        /// </summary>
        public IProfile AttachedMainProfile { get; }

        /// <summary>
        /// <see cref="IOwning.ProfileOrNull"/>
        /// </summary>
        public IProfile OwningMajorProfileOrNull { get; }

        public IOrientation AttachedOrientation { get; }

        public IOrientation OwningOrientation { get; }

        /// <summary>
        /// <see cref="Owning"/>.<see cref="IOwning.Side"/>
        /// is in <see cref="ConnectionSide.Start"/>
        /// </summary>
        public bool IsAtStart { get; }

        public ConnectionSide Side { get; }

        /// <summary>
        /// Always 90 in this class, set in the constructor.
        /// </summary>
        public double Angle { get; }

        public double AttachedTrueCutLength { get; }

        /// <summary>
        /// Stays 0 unless the owning type is Model.
        /// </summary>
        public double OwningTrueCutLength { get; }

        /// <summary>
        /// Always 0 in this class.
        /// </summary>
        public double TouchGap { get; }

        public IDirection OwningPlaneNormal { get; }

        public IDictionary<Positioning, ProfileSide> AttachedProfileSides { get; }

        public IDictionary<Positioning, IPLineIdentifier> AttachedPoslines { get; }

        public IDictionary<Positioning, IDirection> AttachedDirections { get; }

        /// <summary>
        /// Reverse lookup of AttachedPoslines, from pline back to positioning.
        /// </summary>
        public IDictionary<IPLineIdentifier, Positioning> PoslinePositionings { get; }

        public ProfileSide MainOwningSide { get; }

        public ProfileSide FirstOwningSide { get; }

        public IPosition TouchPositionOnAttached { get; }

        public IDictionary<IPLineIdentifier, IPosition> TouchPositionsOnOwning { get; }

        /// <summary>
        /// True when the unbounded line of the attached First pline passes within 1.0 of the
        /// bounded outer pline on FirstOwningSide. Always false for an owning that is not a Model.
        /// </summary>
        public bool FirstSideAligned { get; }

        public bool SecondSideAligned { get; }

        public RegularSteelPreSelectionData(IAddinSectionElement attached, IOwning owning)
        {
            this.Attached = attached ?? throw new ArgumentNullException("attached");
            this.Owning = owning ?? throw new ArgumentNullException("owning");
            this.OwningType = owning.Type;

            this.Side = this.Owning.Side;
            // IsPartlyIn is used, so a side that combines Start with other flags still counts as
            // the start.
            this.IsAtStart = this.Side.IsPartlyIn(ConnectionSide.Start);
            this.AttachedMainProfile = ProfileProvider.GetAddinProfileOrNull(this.Attached);
            this.OwningMajorProfileOrNull = this.Owning.ProfileOrNull;

            this.AttachedOrientation = this.Attached.Orientation;
            this.OwningOrientation = this.Owning.Orientation;
            this.Angle = 90D;
            this.TouchGap = 0D;

            this.AttachedTrueCutLength = this.Attached.GetCutLength();

            // The normal follows attached Z at the start and its opposite at the end, so it has
            // the same sense relative to whichever end touches.
            this.OwningPlaneNormal = this.IsAtStart
                ? this.AttachedOrientation.Z
                : this.AttachedOrientation.Z.Opposite();

            // Signed angle from attached Y to owning Z, measured about attached Z. For example, 90
            // or -100 gives an absolute value in (45, 135), which selects the side tables. A value
            // of 10 or 170 keeps the normal tables.
            double angle = this.AttachedOrientation.Y.OrientedAngle(this.OwningOrientation.Z, this.AttachedOrientation.Z, 1);

            // Only a Model owning can switch to the side tables. Any other owning always uses the
            // normal ones.
            if (this.OwningType == OwningType.Model
                && 45 < Math.Abs(angle) && Math.Abs(angle) < 135) // perpendicular
            {
                this.AttachedProfileSides = SideOrientedAttachedProfileSides;
                this.AttachedPoslines = SideOrientedAttachedPoslines;
                this.AttachedDirections = GetSideOrientedAttachedDirectionsFor(this.AttachedOrientation);
            }
            else
            {
                this.AttachedProfileSides = NormalOrientedAttachedProfileSides;
                this.AttachedPoslines = NormalOrientedAttachedPoslines;
                this.AttachedDirections = GetNormalOrientedAttachedDirectionsFor(this.AttachedOrientation);
            }

            // The mirror is taken after the table choice, so it reverses whichever pline table is
            // in use.
            this.PoslinePositionings = this.AttachedPoslines.MirrorDictionary();

            // The touch point on the attached element is its neutral start or end, whichever end
            // is connected.
            this.TouchPositionOnAttached = this.IsAtStart
                ? this.Attached.GetNeutralStart()
                : this.Attached.GetNeutralEnd();

            this.TouchPositionsOnOwning = new Dictionary<IPLineIdentifier, IPosition>();
            // Here the sides are fixed as Up and Inner, one touch position is stored under
            // OwningFactory.WallPLine from GetTouchOn(null), and OwningTrueCutLength stays 0.
            if (this.OwningType != OwningType.Model)
            {
                this.MainOwningSide = ProfileSide.Up;
                this.FirstOwningSide = ProfileSide.Inner;
                this.TouchPositionsOnOwning[OwningFactory.WallPLine] = owning.GetTouchOn(null);

                this.FirstSideAligned = false;
                this.SecondSideAligned = false;
            }
            else
            {
                // For a Model owning, the owning element must be an IAddinSectionElement.
                // Otherwise this cast throws.
                this.OwningTrueCutLength = ((IAddinSectionElement) (owning.Element)).GetCutLength();

                IDirection owningZ;
                // A locally mirrored beam has its Z flipped, so the side classification below
                // matches the beam's visible sides.
                if (this.Owning.Element is IStraightStructuralGenericSection owningbeam && owningbeam.LocallyMirrored)
                {
                    owningZ = this.OwningOrientation.Z.Opposite();
                }
                else
                {
                    owningZ = this.OwningOrientation.Z;
                }
                // Buckets the angle as follows: [-45, 45] is Up, (45, 135) is Outer, (-135, -45)
                // is Inner and anything else is Down. For example, 90 gives Outer, while 180 or
                // -150 gives Down.
                double normalAngle = this.OwningOrientation.Y.OrientedAngle(this.OwningPlaneNormal, owningZ, 1);
                if (-45 <= normalAngle && normalAngle <= 45)
                {
                    this.MainOwningSide = ProfileSide.Up;
                }
                else if (45 < normalAngle && normalAngle < 135)
                {
                    this.MainOwningSide = ProfileSide.Outer;
                }
                else if (-135 < normalAngle && normalAngle < -45)
                {
                    this.MainOwningSide = ProfileSide.Inner;
                }
                else
                {
                    this.MainOwningSide = ProfileSide.Down;
                }

                // The same buckets are applied to the attached First direction, which gives the
                // owning side facing the addin's First flank.
                double firstAngle = this.OwningOrientation.Y.OrientedAngle(this.AttachedDirections[Positioning.First], owningZ, 1);
                if (-45 <= firstAngle && firstAngle <= 45)
                {
                    this.FirstOwningSide = ProfileSide.Up;
                }
                else if (45 < firstAngle && firstAngle < 135)
                {
                    this.FirstOwningSide = ProfileSide.Outer;
                }
                else if (-135 < firstAngle && firstAngle < -45)
                {
                    this.FirstOwningSide = ProfileSide.Inner;
                }
                else
                {
                    this.FirstOwningSide = ProfileSide.Down;
                }

                // Records a touch position for every owning pline on MainOwningSide. This needs
                // OwningMajorProfileOrNull to be non-null for a Model owning.
                foreach (IPLineIdentifier poslineOnOwning in this.OwningMajorProfileOrNull.PLines.GetAll(this.MainOwningSide))
                {
                    this.TouchPositionsOnOwning[poslineOnOwning] = owning.GetTouchOn(poslineOnOwning);
                }

                IPLineIdentifier attachedPosline1 = this.AttachedPoslines[Positioning.First];
                IPLineIdentifier attachedPosline2 = this.AttachedPoslines[Positioning.Second];
                // These are the outer plines on FirstOwningSide and on its opposite, where the
                // attached First and Second plines would lie if the flanks were flush with the
                // owning.
                IPLineIdentifier firstPositionIfParallel = this.OwningMajorProfileOrNull.PLines.GetOuter(this.FirstOwningSide);
                IPLineIdentifier secondPositionIfParallel = this.OwningMajorProfileOrNull.PLines.GetOuter(this.FirstOwningSide.Opposite());
                // A distance under 1.0 counts as aligned. The attached line is unbounded but the
                // owning line is bounded, so only the owning's own extent is considered.
                this.FirstSideAligned = this.Attached.PLines[attachedPosline1].ToUnboundedLine().Distance(this.Owning.PLines[firstPositionIfParallel].ToBoundedLine()) < 1.0D;
                this.SecondSideAligned = this.Attached.PLines[attachedPosline2].ToUnboundedLine().Distance(this.Owning.PLines[secondPositionIfParallel].ToBoundedLine()) < 1.0D;
            }
        }
    }
}
