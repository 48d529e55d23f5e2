/*
 * Works out what a pipe point or a steel joint is fixed to (a section, a wall or nothing) and from
 * that gives a side, an orientation and a touch position. OwningFactory.GetFor finds the owning
 * element: through the base UDA of an atta for pipe points, or through the owning section or
 * building UDA for joints. It tries a section first, then a wall, and otherwise builds an empty
 * owning. Section ownings need a pLine identifier in GetTouchOn. Wall and empty ownings expect
 * null or NA and only log any other identifier. For a pipe with no owner, the factory also picks a
 * base type and a clamping width from the pipe packages.
 */
using System;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Dravarix.Core.Arrangement.PipeSupport;
using Dravarix.Core.Arrangement.Catalog;
using Dravarix.Base.Utils;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Helper;
using System.Linq;

namespace Dravarix.Core.Arrangement.Owning
{
    /// <summary>
    /// Base for owners that have no element: Element and ProfileOrNull are null, FullName is empty,
    /// IsValid is always true and PLines throws, so callers must check Type before reading pLines.
    /// </summary>
    public abstract class EmptyOwning : IOwning
    {
        public abstract IOrientation Orientation { get; }

        public abstract IPosition GetTouchOn(IPLineIdentifier identifier);

        public ConnectionSide Side { get; protected set; }

        public OwningType Type { get; }

        public IAddinElement Element => null;

        public string FullName => "";

        public IProfile ProfileOrNull => null;

        public IPLines PLines => throw new InvalidOperationException("Empty Ownings do not have any pLines");

        public bool IsValid() => true;

        #region Factories

        protected EmptyOwning()
        {
            Type = OwningType.Empty;
        }

        #endregion
    }

    /// <summary>
    /// Pipe point with no section or wall behind it; the touch point is the base position the
    /// factory computed, not a point on any element.
    /// </summary>
    public class EmptyPipeOwning : EmptyOwning, IPipeOwning
    {
        private IPipePoint PipePoint { get; }
        public IPosition BasePosition { get; set; }


        /// <summary>
        /// Delegates to the pipe point, so the owning turns with it.
        /// </summary>
        public override IOrientation Orientation => PipePoint.Orientation;

        public double BaseWidth { get; set; }

        public PipeBaseType PipeBaseType { get; set; }

        public EmptyPipeOwning(IPipePoint pipePoint, IPosition basePosition, PipeBaseType baseType, double clampingWidth)
        {
            PipePoint = pipePoint;
            BasePosition = basePosition;
            // Pipe ownings of every kind in this file use Neither as their side.
            Side = ConnectionSide.Neither;
            BaseWidth = clampingWidth;
            PipeBaseType = baseType;
        }

        /// <summary>
        /// The identifier does not affect the result; a value other than null or NA is only logged
        /// at debug level and BasePosition is still returned.
        /// </summary>
        public override IPosition GetTouchOn(IPLineIdentifier identifier)
        {
            if (identifier != null && !identifier.Equals(AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.NA)))
            {
                App.DravarixLog.Debug($"Unexpected identifier: »{identifier}« instead of »null« or »NA«");
            }

            return BasePosition;
        }
    }

    /// <summary>
    /// Steel joint with no owning element; it touches at whichever end of the attached section's NA
    /// pLine the joint lies on.
    /// </summary>
    internal class EmptySteelOwning : EmptyOwning, ISteelOwning
    {
        private IAddinSectionElement Attached { get; }
        public IAddinJointElement Joint { get; }

        private bool IsStart { get; }

        public override IOrientation Orientation
        {
            get
            {
                var ai = Attached.Orientation;
                // Y follows the attached section's Y; Z keeps the section's Z on a start-like side
                // and is reversed otherwise, so the two ends of one section give opposite Z.
                return OrientationFactory.CreateWithZY(ai.Y, IsStart ? ai.Z : ai.Z.Opposite());
            }
        }

        public EmptySteelOwning(IAddinSectionElement attached, IAddinJointElement joint)
        {
            this.Attached = attached;
            this.Joint = joint;

            var baseSide = ConnectionSideHelpers.GetBaseSide(this.Joint as IJointLike);
            // Start, Top, Right, Next and Above form the start-like group used throughout this
            // file; sharing any one flag with it makes IsStart true.
            IsStart = baseSide.IsPartlyIn(ConnectionSide.Start | ConnectionSide.Top | ConnectionSide.Right |
                                          ConnectionSide.Next | ConnectionSide.Above);

            // Only the flags inside the ConnectionSide.Side mask are kept as this owning's side.
            this.Side = baseSide & ConnectionSide.Side;
        }


        public override IPosition GetTouchOn(IPLineIdentifier identifier)
        {
            if (identifier != null && !identifier.Equals(AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.NA)))
            {
                App.DravarixLog.Debug($"Unexpected identifier: »{identifier}« instead of »null« or »NA«");
            }

            // Returns the NA start for a start-like joint and the NA end otherwise, whatever
            // identifier was given.
            return IsStart ? Attached.PLines.NA.Start : Attached.PLines.NA.End;
        }
    }

    public static class OwningFactory
    {
        public static IPLineIdentifier WallPLine { get; } = AvevaPLineResolver.Instance.GetPLineIdentifier("WALL");

        /// <summary>
        /// Builds the owning for a pipe point: section, then wall, then empty. Throws
        /// ArgumentNullException when the pipe point's element is not usable.
        /// </summary>
        public static IPipeOwning GetFor(IPipePoint pipePoint, double? fallbackPipeClearance,
                                         PipeBaseType fallbackPipeBase)
        {
            if (!AddinElement.IsUsable(pipePoint.Element))
            {
                throw new ArgumentNullException(nameof(pipePoint));
            }

            var owningElement = GetOwningElementOrNull(pipePoint);

            if (owningElement is IAddinSectionElement secEle)
            {
                return new SectionPipeOwning(pipePoint, secEle);
            }

            var wall = owningElement.AsWall();

            if (wall != null)
            {
                return new WallPipeOwning(pipePoint, wall);
            }

            // Uses the stored tail position if there is one, otherwise computes one with the given
            // clearance, which is 150 when the caller passes null.
            var basePosition = pipePoint.TailPosition ??
                                  PipePointFactory.CalculateTailPosition(pipePoint,
                                                                         fallbackPipeClearance ?? 150d);

            var id = pipePoint.GetIdOrNull();
            // Candidate packages are all filterable packages whose Id equals the pipe point's id;
            // no match leaves the array empty.
            var packages = PipePackageRegistry.AllFilterablePackages
                                              .Where(p => p.Id.Equals(id))
                                              .ToArray();

            PipePackage hit = null;
            PipeEndBrick endBrick = null;
            PipeBaseType hitBaseType = null;

            // First pass: the first package whose first PipeEndBrick belongs to the caller's
            // fallback base type wins, and that base type is kept.
            foreach (var package in packages)
            {
                endBrick = package.Bricks.OfType<PipeEndBrick>().FirstOrDefault();

                if (endBrick != null && fallbackPipeBase.PipeEndBricks.Contains(endBrick))
                {
                    hit = package;
                    hitBaseType = fallbackPipeBase;
                    break;
                }
            }

            // Second pass, when no package matched: take the first package and the base type whose
            // end bricks contain its end brick. With no package, or no such base type, use
            // fallbackPipeBase and its first end brick, or DefaultFallback's first end brick.
            // Example: no packages gives hitBaseType = fallbackPipeBase and endBrick = its first
            // brick; a null fallbackPipeBase leaves the base type null while the brick comes from
            // DefaultFallback.
            if (hit == null)
            {
                hit = packages.FirstOrDefault();
                endBrick = hit?.Bricks.OfType<PipeEndBrick>().FirstOrDefault();

                if (endBrick != null)
                {
                    hitBaseType = PipeBaseTypes.All.FirstOrDefault(bt => bt.PipeEndBricks.Contains(endBrick));
                }

                if (hitBaseType == null)
                {
                    hitBaseType = fallbackPipeBase;
                    endBrick = hitBaseType?.PipeEndBricks?.FirstOrDefault() ??
                               PipeBaseTypes.DefaultFallback.PipeEndBricks.First();
                }
            }

            double? clampingWidth = null;

            // The width comes from the WIDT design parameter of the atta-like attachments; when
            // several carry it, the last one read wins.
            foreach (var pipeAtta in pipePoint.AllAttas.OfType<IPipeAttaLike>())
            {
                if (pipeAtta.DesignParameter.TryGetValue("WIDT",
                                                         out double width))
                {
                    clampingWidth = width;
                }
            }

            // Each path above has set endBrick by now, because First throws if DefaultFallback has
            // no end bricks, so its fallback width is the last resort.
            if (clampingWidth == null)
            {
                clampingWidth = endBrick.FallbackClampingWidth;
            }

            return new EmptyPipeOwning(pipePoint, basePosition, hitBaseType, clampingWidth.Value);
        }


        /// <summary>
        /// Builds the owning for a steel joint. The attached section defaults to the joint's
        /// connected section, and an ArgumentNullException is thrown when neither gives a usable
        /// one. It then tries a section, then a wall, then empty.
        /// </summary>
        public static ISteelOwning GetFor(IJointLike joint, ISectionLike attached = null)
        {
            attached = attached ?? joint?.ConnectedStructualSection;

            if (!AddinElement.IsUsable(attached))
            {
                throw new ArgumentNullException(
                    $"Neither joint »{joint}« nor attached »{attached}« is usable.");
            }

            var owningElement = GetOwningElementOrNull(joint);

            if (owningElement is ISectionLike owningSection)
            {
                return new SectionSteelOwning(attached, owningSection, joint);
            }

            var wall = owningElement.AsWall();

            if (wall != null)
            {
                return new WallSteelOwning(attached, wall, joint);
            }

            return new EmptySteelOwning(attached, joint);
        }

        /// <summary>
        /// A secondary joint yields its owning section, and a primary joint yields its building UDA
        /// after repair. Any other joint, including null, yields null, so the factory falls through
        /// to the empty owning.
        /// </summary>
        private static IAddinElement GetOwningElementOrNull(IJointLike joint)
        {
            switch (joint)
            {
                case ISecondaryJointLike secondaryJoint:
                    return secondaryJoint.OwningSection;
                case IPrimaryJointLike primaryJoint:
                    return ConstructionUdas.BuildingUda(primaryJoint).GetOrNullAfterRepair();
                default:
                    return null;
            }
        }

        private static IAddinElement GetOwningElementOrNull(IPipePoint pipePoint)
        {
            // Only atta-like elements resolve through their base UDA; any other element gives null
            // and leads to an empty pipe owning.
            return pipePoint.Element is IAttaLike attaLike
                       ? ConstructionUdas.BaseUda(attaLike).GetOrNullAfterRepair()
                       : null;
        }
    }

    /// <summary>
    /// Base for ownings backed by a section: element, orientation, profile and pLines all come from
    /// that section. IsValid re-checks usability each time it is called.
    /// </summary>
    internal abstract class SectionOwning : IOwning
    {
        public abstract IPosition GetTouchOn(IPLineIdentifier pLineKey);

        private IAddinSectionElement Owning { get; }
        public ConnectionSide Side { get; protected set; }

        public OwningType Type { get; }

        public IAddinElement Element => this.Owning;

        public virtual IOrientation Orientation => this.Owning.Orientation;

        public IProfile ProfileOrNull => ProfileProvider.GetProfileOrNull(this.Owning);

        public IPLines PLines => this.Owning.PLines;

        protected SectionOwning(IAddinSectionElement owning)
        {
            Owning = owning;
            Type = OwningType.Section;
        }

        public bool IsValid()
        {
            return AddinElement.IsUsableAs<IAddinSectionElement>(this.Owning);
        }

        #region Overrides

        public override string ToString()
        {
            return Element.ElementIdentifier.Caption;
        }

        #endregion
    }

    internal class SectionPipeOwning : SectionOwning, IPipeOwning
    {
        private IPipePoint PipePoint { get; }

        public SectionPipeOwning(IPipePoint pipePoint, IAddinSectionElement owning)
            : base(owning)
        {
            PipePoint = pipePoint;
            Side = ConnectionSide.Neither;
        }

        /// <summary>
        /// Needs a pLine. It projects the pipe position onto the unbounded line through that pLine,
        /// so the result may lie beyond the section's ends.
        /// </summary>
        public override IPosition GetTouchOn(IPLineIdentifier identifier)
        {
            if (identifier == null)
            {
                throw new ArgumentException($"For Owning Sections, a valid pLine is required, not »{identifier}«");
            }
            return PLines[identifier].ToUnboundedLine().NearestPointTo(PipePoint.Position);
        }
    }

    internal class SectionSteelOwning : SectionOwning, ISteelOwning
    {
        private IAddinSectionElement Attached { get; }

        public IAddinJointElement Joint { get; }


        public SectionSteelOwning(IAddinSectionElement attached, IAddinSectionElement owning, IAddinJointElement joint)
            : base(owning)
        {
            this.Attached = attached;
            this.Joint = joint;

            // The full side merges the joint's base side with the geometry of the attached and
            // owning sections; the extra out value is discarded.
            this.Side = ConnectionSideHelpers.GetFullSideForSection(attached,
                                                                    owning,
                                                                    ConnectionSideHelpers.GetBaseSide(this.Joint as
                                                                        IJointLike),
                                                                    out _);
        }

        public override IOrientation Orientation
        {
            get
            {
                // For Above or Below connections the joint's orientation is used; for any other
                // side the owning section's orientation is used.
                if (!this.Side.IsPartlyIn(ConnectionSide.Above | ConnectionSide.Below))
                {
                    return base.Orientation;
                }

                return this.Joint.Orientation;
            }
        }

        /// <summary>
        /// Back: the joint position projected onto the pLine's line. Top or Bottom: one end of the
        /// pLine. Any other side: the point on the pLine's line nearest the attached section's
        /// centreline.
        /// </summary>
        public override IPosition GetTouchOn(IPLineIdentifier identifier)
        {
            if (identifier == null)
            {
                throw new ArgumentException($"For Owning Sections, a valid pLine is required, not »{identifier}«");
            }

            if (Side.IsPartlyIn(ConnectionSide.Back))
            {
                return PLines[identifier].ToUnboundedLine().NearestPointTo(this.Joint.Position);
            }
            else if (Side.IsPartlyIn(ConnectionSide.Top | ConnectionSide.Bottom))
            {
                // The chosen end depends on whether the two Z axes agree within 0.5. Example: for
                // Side = Top, which is start-like, differing Z gives the pLine start and agreeing
                // Z gives the end.
                if (!this.Orientation.Z.IsAlmostSame(this.Attached.Orientation.Z, 0.5))
                {
                    return Side.IsPartlyIn(ConnectionSide.Start | ConnectionSide.Top | ConnectionSide.Right |
                                           ConnectionSide.Next | ConnectionSide.Above)
                               ? PLines[identifier].Start
                               : PLines[identifier].End;
                }
                return Side.IsPartlyIn(ConnectionSide.Start | ConnectionSide.Top | ConnectionSide.Right |
                                       ConnectionSide.Next | ConnectionSide.Above)
                           ? PLines[identifier].End
                           : PLines[identifier].Start;
            }
            else
            {
                // NA and Axis
                return PLines[identifier].ToUnboundedLine().NearestPointTo(this.Attached.AsUnboundedCenterline());
            }
        }
    }

    /// <summary>
    /// Base for wall owners. Element is read through WallFace, so each subclass sets the face in
    /// its constructor before Element or ToString can be used; IsValid checks only the wall.
    /// </summary>
    internal abstract class WallOwning : IOwning
    {
        public abstract IOrientation Orientation { get; }

        public abstract IPosition GetTouchOn(IPLineIdentifier identifier);

        protected IAddinWallElement Wall { get; set; }
        protected IWallFace WallFace { get; set; }

        public ConnectionSide Side { get; protected set; }

        public OwningType Type { get; }

        public IAddinElement Element => WallFace.Element;

        public IProfile ProfileOrNull => null;

        public IPLines PLines => throw new InvalidOperationException("Wall Ownings do not have any pLines");

        public bool IsValid()
        {
            return AddinElement.IsUsable(Wall);
        }

        protected WallOwning(IAddinWallElement wall)
        {
            Wall = wall;
            Type = OwningType.Wall;
        }

        public override string ToString()
        {
            return Element.ElementIdentifier.Caption;
        }
    }

    internal class WallPipeOwning : WallOwning, IPipeOwning
    {
        private IPipePoint PipePoint { get; }


        /// <summary>
        /// Y is the wall face normal and Z the pipe's X. When the pipe's X is almost parallel or
        /// antiparallel to that normal, the pipe's Y is used for Z instead and the case is logged.
        /// </summary>
        public override IOrientation Orientation
        {
            get
            {
                var normalDirection = WallFace.Plane.NormalDirection;
                var pipeOrientation = PipePoint.Orientation;
                if (normalDirection.IsAlmostSameOrOpposite(pipeOrientation.X, 0.5))
                {
                    App.DravarixLog.Debug(
                        $"Warning: Strange Orientation for {nameof(WallPipeOwning)} of »{this}« to »{PipePoint.FullName}«.");
                    return OrientationFactory.CreateWithYZ(WallFace.Plane.NormalDirection, pipeOrientation.Y);
                }

                return OrientationFactory.CreateWithYZ(WallFace.Plane.NormalDirection, pipeOrientation.X);
            }
        }

        /// <summary>
        /// A wall base is always treated as the Concrete base type.
        /// </summary>
        public PipeBaseType PipeBaseType => PipeBaseTypes.Concrete;

        public WallPipeOwning(IPipePoint pipePoint, IAddinWallElement wall)
            : base(wall)
        {
            PipePoint = pipePoint;
            // The nearest face is chosen once, from the pipe position at construction.
            WallFace = wall.FindNearestFace(PipePoint.Position);
            this.Side = ConnectionSide.Neither;
        }

        public override IPosition GetTouchOn(IPLineIdentifier identifier)
        {
            if (identifier != null && !identifier.Equals(AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.NA)))
            {
                App.DravarixLog.Debug($"Unexpected identifier: »{identifier}« instead of »null« or »NA«");
            }

            // Returns the point on the chosen face nearest the pipe position; the identifier only
            // triggers the debug log.
            return WallFace.GetNearestPointTo(PipePoint.Position);
        }
    }

    internal class WallSteelOwning : WallOwning, ISteelOwning
    {
        private IAddinSectionElement Attached { get; }

        public IAddinJointElement Joint { get; }


        public WallSteelOwning(IAddinSectionElement attached, IAddinWallElement wall, IJointLike joint)
            : base(wall)
        {
            this.Attached = attached;

            // The side and the wall face both come from the same helper call, so the face matches
            // the side rather than the nearest face.
            this.Side = ConnectionSideHelpers.GetFullSideForWall(attached,
                                                                 wall,
                                                                 ConnectionSideHelpers.GetBaseSide(joint),
                                                                 out _,
                                                                 out var wallFace);

            WallFace = wallFace;

            Joint = joint;
        }

        public override IOrientation Orientation
        {
            get
            {
                // In the first case Y is the face normal and Z is the attached direction, reversed
                // for End, Bottom, Left, Previous or Below. Otherwise the face plane's Y axis is
                // combined with the attached direction, kept for start-like sides and reversed for
                // the rest.
                if (Side.IsPartlyIn(ConnectionSide.Front | ConnectionSide.Back,
                                    ConnectionSide.Next | ConnectionSide.Previous | ConnectionSide.Above |
                                    ConnectionSide.Below))
                {
                    return OrientationFactory.CreateWithYZ(
                        WallFace.Plane.NormalDirection,
                        Side.IsPartlyIn(ConnectionSide.End | ConnectionSide.Bottom | ConnectionSide.Left |
                                        ConnectionSide.Previous | ConnectionSide.Below)
                            ? Attached.Direction.Opposite()
                            : Attached.Direction);
                }
                return OrientationFactory.CreateWithZY(
                    WallFace.Plane.Orientation.Y,
                    Side.IsPartlyIn(ConnectionSide.Start | ConnectionSide.Right | ConnectionSide.Top |
                                    ConnectionSide.Next | ConnectionSide.Above)
                        ? Attached.Direction
                            : Attached.Direction.Opposite());
            }
        }

        public override IPosition GetTouchOn(IPLineIdentifier identifier)
        {
            if (identifier != null && !identifier.Equals(AvevaPLineResolver.Instance.GetPLineIdentifier(AvevaPLine.NA)))
            {
                App.DravarixLog.Debug($"Unexpected identifier: »{identifier}« instead of »null« or »NA«");
            }

            // Front or Back joints project the joint position onto the face plane; other sides use
            // the point where the attached section's unbounded centreline meets that plane.
            if (Side.IsPartlyIn(ConnectionSide.Front | ConnectionSide.Back))
            {
                return WallFace.Plane.NearestPointTo(Joint.Position);
            }

            return ((ILineLike)Attached.AsUnboundedCenterline()).IntersectionOrNull(WallFace.Plane);
        }
    }
}
