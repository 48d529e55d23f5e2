/*
 * Precomputes, in one constructor pass, the geometry for pre-selecting a connection between an
 * attached section element and the steel owning it meets. The constructor first finds a connection
 * point and a plane normal, chosen by the owning type and, for surface steel, by whether the side
 * is top or middle. That normal then drives three helpers, which map the attached profile's sides,
 * pline identifiers and axis directions to positionings. The touch points on both members, the
 * owning sides facing the normal and the gap between the touch points all follow from those maps,
 * so every value is fixed once construction ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dravarix.Core.Arrangement.Owning;
using Dravarix.Core.Data;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Provider;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Design;

namespace Dravarix.Core.Arrangement.ConnectionPoint
{


    /// <summary>
    /// Every property is get-only and assigned in the constructor, so an instance does not change
    /// after it is built.
    /// </summary>
    public class CrossSteelPreSelectionData : ISteelPreSelectionData
    {


        protected IAddinSectionElement Attached { get; }

        protected IOwning Owning { get; }


        public OwningType OwningType { get; }

        public IProfile AttachedMainProfile { get; }

        /// <summary>
        /// Taken straight from the owning's ProfileOrNull; the surface-steel branch reads its
        /// PLines to find the outer and inner touch lines of the main owning side.
        /// </summary>
        public IProfile OwningMajorProfileOrNull { get; }


        public IOrientation AttachedOrientation { get; }

        public IOrientation OwningOrientation { get; }


        public ConnectionSide Side { get; }


        public IDictionary<Positioning, ProfileSide> AttachedProfileSides { get; }

        public IDictionary<Positioning, IPLineIdentifier> AttachedPoslines { get; }

        public IDictionary<Positioning, IDirection> AttachedDirections { get; }

        public IDictionary<IPLineIdentifier, Positioning> PoslinePositionings { get; }


        /// <summary>
        /// Reference direction for the later choices: the attached sides and directions and the
        /// owning sides are all classified by their angle to it, and TouchGap is measured along it.
        /// </summary>
        public IDirection OwningPlaneNormal { get; }
        public double Angle { get; }
        public double TouchGap { get; }
        public double AttachedTrueCutLength { get; }
        public double OwningTrueCutLength { get; }

        public ProfileSide MainOwningSide { get; }
        public ProfileSide FirstOwningSide { get; }

        public IPosition TouchPositionOnAttached { get; }
        public IDictionary<IPLineIdentifier, IPosition> TouchPositionsOnOwning { get; }

        /// <summary>
        /// Both are set to false at the end of the constructor and nothing shown here changes them.
        /// </summary>
        public bool FirstSideAligned { get; }
        public bool SecondSideAligned { get; }


        public CrossSteelPreSelectionData(IAddinSectionElement attached, ISteelOwning owning)
        {
            // Both arguments are required; a null attached or owning throws before any geometry is
            // read.
            this.Attached = attached ?? throw new ArgumentNullException(nameof(attached));
            this.Owning = owning ?? throw new ArgumentNullException(nameof(owning));

            this.OwningType = owning.Type;
            this.Side = this.Owning.Side;
            this.AttachedMainProfile = ProfileProvider.GetAddinProfileOrNull(attached);
            this.OwningMajorProfileOrNull = this.Owning.ProfileOrNull;
            this.AttachedOrientation = ((IAddinOrientedElement)attached).Orientation;
            this.OwningOrientation = this.Owning.Orientation;

            // Always zero for this crossing case.
            this.Angle = 0;

            this.AttachedTrueCutLength = attached.GetCutLength();

            var connectionPosition = (IPosition)null;

            // For non-surface owning, the connection point is where the attached centerline, taken
            // as unbounded, comes closest to the joint position, and the owning Y axis serves as
            // the plane normal.
            if (this.OwningType != OwningType.SurfaceSteel)
            {
                connectionPosition = attached.AsUnboundedCenterline().NearestPointTo(((IAddinOrientedElement)owning.Joint).Position);

                this.OwningPlaneNormal = this.OwningOrientation.Y;
            }
            else
            {
                // Surface steel is expected to own through a section element, whose cut length is
                // recorded alongside the attached one.
                var owningElement = owning.Element as IAddinSectionElement;

                this.OwningTrueCutLength = owningElement.GetCutLength();

                if (this.Side.IsPartlyIn(ConnectionSide.Top))
                {
                    // For a top connection the point comes from the closest approach of the two
                    // unbounded centerlines, and owningPosition is its projection back onto the
                    // owning centerline.
                    connectionPosition = attached.AsUnboundedCenterline().NearestPointTo(owningElement.AsUnboundedCenterline());
                    var owningPosition = owningElement.AsUnboundedCenterline().NearestPointTo(connectionPosition);

                    // The normal is built from the two Z axes with Orthogonal, and the check below
                    // picks which of its two opposite senses is kept.
                    this.OwningPlaneNormal = this.AttachedOrientation.Z.Orthogonal(this.OwningOrientation.Z);

                    //assure, that connection position in plane
                    if (connectionPosition.DirectedDistance(this.OwningPlaneNormal, owningPosition) > 0)
                    {
                        this.OwningPlaneNormal = this.OwningPlaneNormal.Opposite();
                    }

                }
                else if (this.Side.IsPartlyIn(ConnectionSide.Middle))
                {
                    connectionPosition = attached.AsUnboundedCenterline().NearestPointTo(((IAddinOrientedElement)owning.Joint).Position);
                    var owningPosition = owningElement.AsUnboundedCenterline().NearestPointTo(connectionPosition);

                    // When the connection point lies exactly on the owning centerline there is no
                    // direction between them, so the owning Y axis is used as a fallback.
                    if (owningPosition.DistanceSquared(connectionPosition) > 0)
                    {
                        var normedDirection = owningPosition.AsDirectionTo(connectionPosition);

                        // Picks whichever attached cross axis lies closer to the line from the
                        // owning centerline to the connection point; at 10 degrees from X and 80
                        // degrees from Y, X becomes the normal.
                        if (normedDirection.AbsAngle(this.AttachedOrientation.X) < normedDirection.AbsAngle(this.AttachedOrientation.Y))
                        {
                            this.OwningPlaneNormal = this.AttachedOrientation.X;
                        }
                        else
                        {
                            this.OwningPlaneNormal = this.AttachedOrientation.Y;
                        }
                        //assure, that connection position in plane
                        if (connectionPosition.DirectedDistance(this.OwningPlaneNormal, owningPosition) > 0)
                        {
                            this.OwningPlaneNormal = this.OwningPlaneNormal.Opposite();
                        }

                    }
                    else
                    {
                        this.OwningPlaneNormal = this.OwningOrientation.Y;
                    }
                }
            }

            // OwningPlaneNormal must be set before these calls, because all three maps are
            // classified by the angle of that normal around the attached Z axis.
            this.AttachedProfileSides = GetAttachedProfileSides(this.AttachedOrientation, this.OwningPlaneNormal);
            this.AttachedPoslines = GetPoslines(this.AttachedProfileSides, this.AttachedMainProfile);
            this.AttachedDirections = GetAttachedDirections(this.AttachedOrientation, this.OwningPlaneNormal);
            // Reverse lookup from pline identifier back to positioning, built from the same map.
            this.PoslinePositionings = this.AttachedPoslines.MirrorDictionary<Positioning,IPLineIdentifier>();



            // Relies on the Bottom key, which GetPoslines always adds; the touch point is the
            // nearest point on the attached bottom pline to the connection point.
            this.TouchPositionOnAttached = this.Attached.PLines[this.AttachedPoslines[Positioning.Bottom]].ToUnboundedLine().NearestPointTo(connectionPosition);

            this.TouchPositionsOnOwning = new Dictionary<IPLineIdentifier, IPosition>();

            // Non-surface owning uses fixed sides and a single touch point, keyed by the wall
            // pline and requested with a null pline.
            if (this.OwningType != OwningType.SurfaceSteel)
            {
                this.MainOwningSide = ProfileSide.Top;
                this.FirstOwningSide = ProfileSide.Right;

                this.TouchPositionsOnOwning[OwningFactory.WallPLine] = owning.GetTouchOn(null);
            }
            else
            {
                IDirection owningZaxis;
                var straightSection = this.Owning.Element as IStraightStructuralGenericSection;
                // A locally mirrored straight section has its Z axis reversed here, so the angles
                // below are measured about the axis that effectively applies.
                if (straightSection != null && straightSection.LocallyMirrored)
                {
                    owningZaxis = this.OwningOrientation.Z.Opposite();
                }
                else
                {
                    owningZaxis = this.OwningOrientation.Z;
                }
                // Angle from the owning Y axis to the normal about that Z axis, in bands: values
                // from -45 to 45 give Top, 90 gives Left, -90 gives Right, and 180 or exactly 135
                // gives Bottom.
                var RZ = this.OwningOrientation.Y.OrientedAngle(this.OwningPlaneNormal, owningZaxis);

                if (-45 <= RZ && RZ <= 45)
                {
                    this.MainOwningSide = ProfileSide.Top;

                }
                else if (45 < RZ && RZ < 135)
                {
                    this.MainOwningSide = ProfileSide.Left;
                }
                else if (-135 < RZ && RZ < -45)
                {
                    this.MainOwningSide = ProfileSide.Right;
                }
                else
                {
                    this.MainOwningSide = ProfileSide.Bottom;
                }

                // A top connection takes the attached Z axis as the reference; otherwise the
                // owning Z axis is made orthogonal to the plane normal.
                var zDirection = this.Side.IsPartlyIn(ConnectionSide.Top) ? 
                    this.AttachedOrientation.Z : owningZaxis.Orthogonal(this.OwningPlaneNormal);

                // The same four bands as for the main side, applied to that reference direction.
                var RX = this.OwningOrientation.Y.OrientedAngle(zDirection, owningZaxis);

                if (-45 <= RX && RX <= 45)
                {
                    this.FirstOwningSide = ProfileSide.Top;
                }
                else if (45 < RX && RX < 135)
                {
                    this.FirstOwningSide = ProfileSide.Left;
                }
                else if (-135 < RX && RX < -45)
                {
                    this.FirstOwningSide = ProfileSide.Right;
                }
                else
                {
                    this.FirstOwningSide = ProfileSide.Bottom;
                }


                // Touch points are stored for both the outer and the inner pline of the main side;
                // if the two identifiers are equal, the second assignment replaces the first.
                var pline = this.OwningMajorProfileOrNull.PLines.GetOuter(this.MainOwningSide);
                this.TouchPositionsOnOwning[pline] = owning.GetTouchOn(pline);

                var plineInner = this.OwningMajorProfileOrNull.PLines.GetInner(this.MainOwningSide);
                this.TouchPositionsOnOwning[plineInner] = owning.GetTouchOn(plineInner);
            }


            // Signed distance from the first stored owning touch point to the attached touch
            // point, taken along the plane normal; the non-surface case stores only one entry.
            this.TouchGap = this.TouchPositionsOnOwning.First().Value.DirectedDistance(this.OwningPlaneNormal, this.TouchPositionOnAttached);

            this.FirstSideAligned = false;
            this.SecondSideAligned = false;
        }

        /// <summary>
        /// Rotates the attached profile's sides to match the plane normal. RZ is banded at 45 and
        /// 135; because the first branch already takes -45 to 45, the second branch only ever sees
        /// -135 to -45. For example, RZ = 90 maps Top to Left and Right to Top, while RZ = 180
        /// swaps each side with its opposite.
        /// </summary>
        private IDictionary<Positioning, ProfileSide> GetAttachedProfileSides(IOrientation attachedOrientation, IDirection owningPlaneNormal)
        {
            double RZ = attachedOrientation.Y.OrientedAngle(owningPlaneNormal, attachedOrientation.Z);
            if (-45 <= RZ && RZ <= 45)
            {
                return new Dictionary<Positioning, ProfileSide>
            {
                { Positioning.Top, ProfileSide.Top },
                { Positioning.Bottom, ProfileSide.Bottom },
                { Positioning.Right, ProfileSide.Right },
                { Positioning.Left, ProfileSide.Left }
            };
            }
            else if (-135 < RZ && RZ < 45)
            {
                return new Dictionary<Positioning, ProfileSide>
            {
                { Positioning.Top, ProfileSide.Right },
                { Positioning.Bottom, ProfileSide.Left },
                { Positioning.Right, ProfileSide.Bottom },
                { Positioning.Left, ProfileSide.Top }
            };
            }
            else if (45 < RZ && RZ < 135)
            {
                return new Dictionary<Positioning, ProfileSide>
            {
                { Positioning.Top, ProfileSide.Left },
                { Positioning.Bottom, ProfileSide.Right },
                { Positioning.Right, ProfileSide.Top },
                { Positioning.Left, ProfileSide.Bottom }
            };
            }
            else
            {
                return new Dictionary<Positioning, ProfileSide>
            {
                { Positioning.Top, ProfileSide.Bottom },
                { Positioning.Bottom, ProfileSide.Top },
                { Positioning.Right, ProfileSide.Left },
                { Positioning.Left, ProfileSide.Right }
            };
            }
        }

        /// <summary>
        /// The four outer positionings take the outer pline of their mapped side, and the inner
        /// ones take the central pline of the same side. Main and CP1 to CP3 come from fixed
        /// resolver identifiers and do not depend on the profile.
        /// </summary>
        private IDictionary<Positioning, IPLineIdentifier> GetPoslines(IDictionary<Positioning, ProfileSide> profileSides, IProfile profile)
        {
            return new Dictionary<Positioning, IPLineIdentifier>
        {        
            { Positioning.Top, profile.PLines.GetOuter(profileSides[Positioning.Top]) },
            { Positioning.Bottom, profile.PLines.GetOuter(profileSides[Positioning.Bottom]) },
            { Positioning.Right, profile.PLines.GetOuter(profileSides[Positioning.Right]) },
            { Positioning.Left, profile.PLines.GetOuter(profileSides[Positioning.Left]) },

            { Positioning.TopInner, profile.PLines.GetCentral(profileSides[Positioning.Top]) },
            { Positioning.BottomInner, profile.PLines.GetCentral(profileSides[Positioning.Bottom])},
            { Positioning.RightInner, profile.PLines.GetCentral(profileSides[Positioning.Right]) },
            { Positioning.LeftInner, profile.PLines.GetCentral(profileSides[Positioning.Left]) },

            { Positioning.Main, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.Bore) },
            { Positioning.CP1, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.CurveStart) },
            { Positioning.CP2, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.CurveEnd) },
            { Positioning.CP3, AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.Offset) }
        };
        }

        /// <summary>
        /// Uses the same banding as GetAttachedProfileSides, so each positioning's direction
        /// matches the side it was given there. For example, RZ = 0 yields Top along attached Y and
        /// Right along attached X. The caller passes OwningPlaneNormal as innerAnglePLineDirection.
        /// </summary>
        private IDictionary<Positioning, IDirection> GetAttachedDirections(IOrientation attachedOrientation, IDirection innerAnglePLineDirection)
        {
            var RZ = attachedOrientation.Y.OrientedAngle(innerAnglePLineDirection, attachedOrientation.Z);

            if (-45 <= RZ && RZ <= 45)
            {
                return new Dictionary<Positioning, IDirection>
            {
                { Positioning.Top, attachedOrientation.Y },
                { Positioning.Bottom, attachedOrientation.Y.Opposite() },
                { Positioning.Right, attachedOrientation.X },
                { Positioning.Left, attachedOrientation.X.Opposite() }
            };
            }
            else if (-135 < RZ && RZ < 45)
            {
                return new Dictionary<Positioning, IDirection>
            {
                { Positioning.Top, attachedOrientation.X },
                { Positioning.Bottom, attachedOrientation.X.Opposite() },
                { Positioning.Right, attachedOrientation.Y.Opposite() },
                { Positioning.Left, attachedOrientation.Y }
            };
            }
            else if (45 < RZ && RZ < 135)
            {
                return new Dictionary<Positioning, IDirection>
            {
                { Positioning.Top, attachedOrientation.X.Opposite() },
                { Positioning.Bottom, attachedOrientation.X },
                { Positioning.Right, attachedOrientation.Y },
                { Positioning.Left, attachedOrientation.Y.Opposite() }
            };
            }
            else
            {
                return new Dictionary<Positioning, IDirection>
            {
                { Positioning.Top, attachedOrientation.Y.Opposite() },
                { Positioning.Bottom, attachedOrientation.Y },
                { Positioning.Right, attachedOrientation.X.Opposite() },
                { Positioning.Left, attachedOrientation.X}
            };
            }
        }
    }
}
