/*
 * Gathers, in one constructor pass, the geometry needed to pre-select a coupling connection
 * between an attached section element and the owning element it meets. It stores orientations, cut
 * lengths, the touch points and the owning profile sides that face the attached element. The
 * attached element's profile sides, poslines and directions come from fixed normal-oriented
 * tables, so each positioning always maps to the same side, pline and axis. For a beam owning, the
 * side choices and alignment flags come from oriented angles and pline distances; for any other
 * owning type an error is logged and fixed defaults are used instead. Everything is exposed
 * read-only, except GetStartOfPLine, which reads the attached element's plines at call time.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.Extensions;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.ConnectionPoint;

public class CouplingSteelPreSelectionData : ICouplingPreSelectionData
{
    public CouplingSteelPreSelectionData
    (
        IAddinSectionElement attached,
        IOwning owning
    )
    {
        Attached = attached;
        Owning = owning;

        OwningType = Owning.Type;
        Side = Owning.Side;
        IsAtStart = Side.IsPartlyIn(ConnectionSide.Start);

        // The result is not checked for null, so the attached element is expected to carry an
        // addin profile.
        AttachedMainProfile = attached.GetAddinProfileOrNull()!;
        OwningMajorProfileOrNull = Owning.ProfileOrNull;

        AttachedOrientation = attached.Orientation;
        OwningOrientation = Owning.Orientation;

        // Only near-parallel Z axes (within the 0.5 tolerance passed to IsAlmostSame) give 0;
        // anti-parallel or any other skew falls to 180.
        Angle = AttachedOrientation.Z.IsAlmostSame(OwningOrientation.Z, 0.5) ? 0 : 180;

        TouchGap = 0;

        AttachedTrueCutLength = attached.GetCutLength(); //max. total cut length
        // At the start the normal follows the attached Z axis, and at the end it is flipped, so it
        // always reverses with the connection side.
        OwningPlaneNormal = IsAtStart ? AttachedOrientation.Z : AttachedOrientation.Z.Opposite();
        AttachedProfileSides = NormalOrientedAttachedProfileSides;
        AttachedPoslines = NormalOrientedAttachedPoslines;
        AttachedDirections = GetNormalOrientedAttachedDirectionsFor(AttachedOrientation);
        // This is the reverse lookup of the posline table, from pline back to positioning; every
        // identifier in that table is distinct, so no key collides.
        PoslinePositionings = AttachedPoslines.MirrorDictionary();
        TouchPositionOnAttached = IsAtStart ? attached.GetNeutralStart() : attached.GetNeutralEnd();
        // Only the NA touch point of the owning is recorded.
        TouchPositionsOnOwning = new Dictionary<IPLineIdentifier, IPosition>
        {
            { PLineIdentifiers.NA, owning.GetTouchOn(PLineIdentifiers.NA) }
        };

        // In this branch OwningTrueCutLength and OwningBoundedLine are never assigned; they are
        // set only for a beam owning.
        if (OwningType is not OwningType.Beam)
        {
            DravarixLog.Error($"Unexpected Owning for Coupling Connection: {Owning.Element}");

            MainOwningSide = ProfileSide.Tos;
            FirstOwningSide = ProfileSide.Nar;
            TopAligned = false;
            BottomAligned = false;
            CenterAligned = true;
            FirstSideAligned = false;
            SecondSideAligned = false;
        }
        else
        {
            OwningTrueCutLength = ((IAddinSectionElement)Owning.Element).GetCutLength();
            OwningBoundedLine = ((IAddinSectionElement)Owning.Element).AsBoundedCenterline();
            // For a locally mirrored owning, the normal is flipped so that the sign of the angles
            // below is measured in the same sense.
            IDirection oPlaneNormal = Owning.Element is IAddinSectionElement { IsLocallyMirrored: true }
                ? OwningOrientation.Z.Opposite()
                : OwningOrientation.Z;

            // Signed angle, in degrees, from the owning Y axis to the attached Y axis about the
            // owning plane normal, binned into quarters: 30 gives Tos, 90 gives Nal, -90 gives
            // Nar, 180 gives Bos; the edge values 45 and -45 fall to Tos, and 135 and -135 fall to
            // Bos.
            double rotationOverX = OwningOrientation.Y.OrientedAngle(AttachedOrientation.Y, oPlaneNormal, 1);

            if (-45 <= rotationOverX && rotationOverX <= 45)
            {
                MainOwningSide = ProfileSide.Tos;
            }
            else if (45 < rotationOverX && rotationOverX < 135)
            {
                MainOwningSide = ProfileSide.Nal;
            }
            else if (-135 < rotationOverX && rotationOverX < -45)
            {
                MainOwningSide = ProfileSide.Nar;
            }
            else
            {
                MainOwningSide = ProfileSide.Bos;
            }

            // The same quarter binning, but against the attached FirstSide direction (its X axis);
            // an attached X equal to the owning Y gives 0 and so Tos.
            double rotationOverZ =
                OwningOrientation.Y.OrientedAngle(AttachedDirections[Positioning.FirstSide], oPlaneNormal, 1);

            if (-45 <= rotationOverZ && rotationOverZ <= 45)
            {
                FirstOwningSide = ProfileSide.Tos;
            }
            else if (45 < rotationOverZ && rotationOverZ < 135)
            {
                FirstOwningSide = ProfileSide.Nal;
            }
            else if (-135 < rotationOverZ && rotationOverZ < -45)
            {
                FirstOwningSide = ProfileSide.Nar;
            }
            else
            {
                FirstOwningSide = ProfileSide.Bos;
            }

            // The null-forgiving access assumes a beam owning always has a major profile.
            IPLineIdentifier mainOuter = OwningMajorProfileOrNull!.PLines.GetOuter(MainOwningSide);
            IPLineIdentifier mainOppositeOuter =
                OwningMajorProfileOrNull.PLines.GetOuter(MainOwningSide.Opposite());
            IPLineIdentifier firstOuter = OwningMajorProfileOrNull.PLines.GetOuter(FirstOwningSide);
            IPLineIdentifier firstOppositeOuter =
                OwningMajorProfileOrNull.PLines.GetOuter(FirstOwningSide.Opposite());

            // Each flag compares one attached pline, extended without bounds, with the matching
            // outer pline of the owning, and holds when they lie less than 1 apart. Top checks
            // against the main side and Bottom against its opposite.
            TopAligned = attached.PLines[AttachedPoslines[Positioning.Top]].ToUnboundedLine().Distance(Owning.PLines[mainOuter].ToBoundedLine()) < 1;
            BottomAligned =
                attached.PLines[AttachedPoslines[Positioning.Bottom]].ToUnboundedLine().Distance(Owning.PLines[mainOppositeOuter].ToBoundedLine()) < 1;
            CenterAligned = attached.PLines.NA.ToUnboundedLine().Distance(Owning.PLines.NA.ToBoundedLine()) < 1;
            // The side flags use FirstOwningSide and its opposite the same way.
            FirstSideAligned =
                attached.PLines[AttachedPoslines[Positioning.FirstSide]].ToUnboundedLine().Distance(Owning.PLines[firstOuter].ToBoundedLine()) < 1;
            SecondSideAligned =
                attached.PLines[AttachedPoslines[Positioning.SecondSide]].ToUnboundedLine().Distance(Owning.PLines[firstOppositeOuter].ToBoundedLine()) < 1;
        }
    }

    protected IAddinSectionElement Attached { get; }

    protected IOwning Owning { get; }

    public OwningType OwningType { get; }

    public IProfile AttachedMainProfile { get; }

    public IProfile? OwningMajorProfileOrNull { get; }

    public IOrientation AttachedOrientation { get; }

    public IOrientation OwningOrientation { get; }

    public bool IsAtStart { get; }

    public ConnectionSide Side { get; }

    public double Angle { get; }

    public double AttachedTrueCutLength { get; } //max. total cut length

    // ReSharper disable once MemberCanBeProtected.Global
    public double OwningTrueCutLength { get; }

    public IBoundedLine OwningBoundedLine { get; }

    /// <summary>
    /// Always 0, as set in the constructor.
    /// </summary>
    public double TouchGap { get; }

    public IDirection OwningPlaneNormal { get; }

    public IDictionary<Positioning, ProfileSide> AttachedProfileSides { get; }

    public IDictionary<Positioning, IPLineIdentifier> AttachedPoslines { get; }

    public IDictionary<Positioning, IDirection> AttachedDirections { get; }

    public IDictionary<IPLineIdentifier, Positioning> PoslinePositionings { get; }

    public ProfileSide MainOwningSide { get; }

    public ProfileSide FirstOwningSide { get; }

    public IPosition TouchPositionOnAttached { get; } //neutralStart or neutralEnd of Attached

    public IDictionary<IPLineIdentifier, IPosition> TouchPositionsOnOwning { get; }

    //flag attributes
    public bool TopAligned { get; }

    public bool BottomAligned { get; }

    public bool CenterAligned { get; }

    public bool FirstSideAligned { get; }

    public bool SecondSideAligned { get; }

    /// <summary>
    /// Shared static mapping; FirstSide maps to Nar and SecondSide to Nal.
    /// </summary>
    private static IDictionary<Positioning, ProfileSide> NormalOrientedAttachedProfileSides { get; } =
        new Dictionary<Positioning, ProfileSide>
        {
            { Positioning.Top, ProfileSide.Tos },
            { Positioning.Bottom, ProfileSide.Bos },
            { Positioning.FirstSide, ProfileSide.Nar },
            { Positioning.SecondSide, ProfileSide.Nal }
        };

    /// <summary>
    /// Unlike the side and direction tables, this one also covers the center positionings.
    /// </summary>
    private static IDictionary<Positioning, IPLineIdentifier> NormalOrientedAttachedPoslines { get; } =
        new Dictionary<Positioning, IPLineIdentifier>
        {
            { Positioning.Top, PLineIdentifiers.TOS },
            { Positioning.Bottom, PLineIdentifiers.BOS },
            { Positioning.FirstSide, PLineIdentifiers.NAR },
            { Positioning.SecondSide, PLineIdentifiers.NAL },
            { Positioning.CenterTop, PLineIdentifiers.NAGG },
            { Positioning.CenterBottom, PLineIdentifiers.NASS },
            { Positioning.CenterFirstSide, PLineIdentifiers.NAAA },
            { Positioning.CenterSecondSide, PLineIdentifiers.NAMM },
            { Positioning.CenterNA, PLineIdentifiers.NA },
            { Positioning.CenterNB, PLineIdentifiers.NB },
            { Positioning.CenterNC, PLineIdentifiers.NC },
            { Positioning.CenterND, PLineIdentifiers.ND }
        };

    /// <summary>
    /// Built per instance from the attached orientation, with entries only for the four outer
    /// positionings; Top follows +Y and FirstSide follows +X.
    /// </summary>
    private static IDictionary<Positioning, IDirection> GetNormalOrientedAttachedDirectionsFor(IOrientation attachedOrientation) =>
        new Dictionary<Positioning, IDirection>
        {
            { Positioning.Top, attachedOrientation.Y },
            { Positioning.Bottom, attachedOrientation.Y.Opposite() },
            { Positioning.FirstSide, attachedOrientation.X },
            { Positioning.SecondSide, attachedOrientation.X.Opposite() }
        };

    /// <summary>
    /// Reads the attached element's pline on each call rather than a value cached in the
    /// constructor.
    /// </summary>
    public IPosition GetStartOfPLine(IPLineIdentifier pLine) => Attached.PLines[pLine].Start;
}
