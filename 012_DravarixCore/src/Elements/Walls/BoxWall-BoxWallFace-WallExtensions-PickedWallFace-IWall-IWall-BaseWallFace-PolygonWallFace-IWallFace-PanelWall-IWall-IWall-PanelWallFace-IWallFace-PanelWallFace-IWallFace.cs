/*
 * Treats box elements and panel-like elements as walls made of flat faces, so that a pick line or
 * a position can be resolved to one face. AsWall wraps an element as a BoxWall with six faces or a
 * PanelWall with front and back faces. Each face exposes an oriented plane in world space, plus
 * containment and nearest-point tests in that plane's local XY coordinates, centred differently
 * per face type. FindProbablyPickedWallFace chains a real line intersection, then a face whose
 * normal roughly faces back along the line, then the face with the smallest normal angle. Face
 * objects are created anew on each access and compare equal by element and side, not by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Geometry;
using Dravarix.Core.Utils;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;
using static System.Math;

namespace Dravarix.Core.Elements.Walls
{
    internal class BoxWall : IWall
    {
        /// <summary>
        /// Every face reads its position, orientation and lengths from this box when asked, so face
        /// geometry is recomputed on each access rather than cached.
        /// </summary>
        private IBox BoxElement { get; }
        public IOrientedElement Element => this.BoxElement;
        /// <summary>
        /// The yield order +X, +Y, +Z, -X, -Y, -Z decides which face wins in FirstOrDefault and in
        /// MinimumBy/MaximumBy, which keep the earlier element on a tie because they replace only
        /// on a strictly better key.
        /// </summary>
        public IEnumerable<IWallFace> Faces
        {
            get
            {
                yield return new BoxWallFace(this.BoxElement, BoxSide.PositiveX);
                yield return new BoxWallFace(this.BoxElement, BoxSide.PositiveY);
                yield return new BoxWallFace(this.BoxElement, BoxSide.PositiveZ);
                yield return new BoxWallFace(this.BoxElement, BoxSide.NegativeX);
                yield return new BoxWallFace(this.BoxElement, BoxSide.NegativeY);
                yield return new BoxWallFace(this.BoxElement, BoxSide.NegativeZ);
            }
        }

        internal BoxWall(IBox box)
        {
            this.BoxElement = box ?? throw new ArgumentNullException(nameof(box));
        }

        /// <summary>
        /// Returns the hit face nearest to a reference point on the camera side of the box, or null
        /// when the line misses all six faces.
        /// </summary>
        public PickedWallFace IntersectionOrNull(IUnboundedLine line, IDirection cameraDirection)
        {
            PickedWallFace closest = null;
            // Starting at infinity lets the first hit always win; later hits replace it only when
            // strictly closer.
            double closestDistSquared = double.PositiveInfinity;

            // The reference point is the point of the line nearest the box centre, moved back
            // against cameraDirection by XLength+YLength+ZLength, which is never less than the
            // full diagonal, so it lies outside the box; e.g. a 2×3×6 box has diagonal 7 and a
            // setback of 11.
            IPosition fromCamera = line.NearestPointTo(this.BoxElement.Position).Offset(cameraDirection, -(this.BoxElement.XLength + this.BoxElement.YLength + this.BoxElement.ZLength));
            foreach (PickedWallFace face in this.Intersections(line))
            {
                double faceDistSquared = fromCamera.DistanceSquared(face.Position);
                if (faceDistSquared < closestDistSquared)
                {
                    closest = face;
                    closestDistSquared = faceDistSquared;
                }
            }

            return closest;
        }

        private IEnumerable<PickedWallFace> Intersections(IUnboundedLine line)
        {
            // Faces whose plane is missed or whose plane hit lies outside the face rectangle come
            // back as null and are dropped here.
            return this.SixIntersections(line).Where(p => p != null);
        }

        /// <summary>
        /// This order differs from Faces, but it only matters when two hits are exactly equally far
        /// from the reference point.
        /// </summary>
        private IEnumerable<PickedWallFace> SixIntersections(IUnboundedLine line)
        {
            yield return this.IntersectFace(BoxSide.PositiveX, line);
            yield return this.IntersectFace(BoxSide.NegativeX, line);
            yield return this.IntersectFace(BoxSide.PositiveY, line);
            yield return this.IntersectFace(BoxSide.NegativeY, line);
            yield return this.IntersectFace(BoxSide.PositiveZ, line);
            yield return this.IntersectFace(BoxSide.NegativeZ, line);
        }

        private PickedWallFace IntersectFace(BoxSide side, IUnboundedLine line)
        {
            // A fresh face is built so its plane and extents match the box's current state.
            BoxWallFace face = new BoxWallFace(this.BoxElement, side);
            IPosition pos = line.IntersectionOrNull(face.Plane);
            if (pos == null) return null; // no intersection with plane at all
            if (!face.Contains(face.Plane.NearestOffsetTo(pos))) return null; // plane intersection point outside face

            return new PickedWallFace(face, pos);
        }

        public override string ToString()
        {
            return this.Element?.ToString() ?? "";
        }
    }

    /// <summary>
    /// One side of a box, as a rectangle centred on the box face and expressed in a plane whose
    /// local X and Y run along the two box axes that lie in that face.
    /// </summary>
    internal class BoxWallFace : BaseWallFace
    {
        private IBox Box { get; }
        private BoxSide Side { get; }
        public override IOrientedPlane Plane => this.GetPlaneAndExtends(out _, out _);
        /// <summary>
        /// Packs the face's full width along local X and height along local Y into one XY value,
        /// used by Contains.
        /// </summary>
        private IXYPosition Size
        {
            get
            {
                this.GetPlaneAndExtends(out double width, out double height);
                return XYPositionExtensions.Create(width, height);
            }
        }

        public BoxWallFace(IBox box, BoxSide side) : base(box)
        {
            this.Box = box;
            this.Side = side;
        }

        // also used in Plane
        private IOrientedPlane GetPlaneAndExtends(out double ulen, out double vlen)
        {
            // Anchors the plane at the face centre, half the side's box length from the box
            // centre, and returns the full lengths of the face along local X and Y; e.g. a box
            // with XLength 4 gives PositiveX an anchor 2 along o.X and extents YLength by ZLength.
            IOrientation o = this.Box.Orientation;
            switch (this.Side)
            {
                // The axis pairs are chosen so that, for a right-handed box orientation, local X ×
                // Y points away from the box centre on every side, e.g. -o.Y × o.Z = -o.X for
                // NegativeX.
                case BoxSide.PositiveX:
                    ulen = this.Box.YLength;
                    vlen = this.Box.ZLength;
                    return OrientationFactory.CreateWithXY(o.Y, o.Z).AsPlaneAt(this.Box.Position.Offset(o.X, +this.Box.XLength / 2));
                case BoxSide.NegativeX:
                    ulen = this.Box.YLength;
                    vlen = this.Box.ZLength;
                    return OrientationFactory.CreateWithXY(o.Y.Opposite(), o.Z).AsPlaneAt(this.Box.Position.Offset(o.X, -this.Box.XLength / 2));
                case BoxSide.PositiveY:
                    ulen = this.Box.XLength;
                    vlen = this.Box.ZLength;
                    return OrientationFactory.CreateWithXY(o.X.Opposite(), o.Z).AsPlaneAt(this.Box.Position.Offset(o.Y, +this.Box.YLength / 2));
                case BoxSide.NegativeY:
                    ulen = this.Box.XLength;
                    vlen = this.Box.ZLength;
                    return OrientationFactory.CreateWithXY(o.X, o.Z).AsPlaneAt(this.Box.Position.Offset(o.Y, -this.Box.YLength / 2));
                case BoxSide.PositiveZ:
                    ulen = this.Box.XLength;
                    vlen = this.Box.YLength;
                    return OrientationFactory.CreateWithXY(o.X, o.Y).AsPlaneAt(this.Box.Position.Offset(o.Z, +this.Box.ZLength / 2));
                case BoxSide.NegativeZ:
                    ulen = this.Box.XLength;
                    vlen = this.Box.YLength;
                    return OrientationFactory.CreateWithXY(o.X.Opposite(), o.Y).AsPlaneAt(this.Box.Position.Offset(o.Z, -this.Box.ZLength / 2));
                default:
                    throw new InvalidOperationException("invalid Side");
            }
        }

        /// <summary>
        /// Projects the position into face-local coordinates, clamps each coordinate to the
        /// half-extents and maps back, so the result always lies on the rectangle; e.g. xlen 4,
        /// ylen 2, local (5, -0.5) becomes (2, -0.5).
        /// </summary>
        public override IPosition GetNearestPointTo(IPosition position)
        {
            if (position == null) throw new ArgumentNullException(nameof(position));

            IOrientedPlane plane = this.GetPlaneAndExtends(out double xlen, out double ylen);

            IXYPosition posXY = plane.NearestOffsetTo(position);
            double x = Max(-xlen / 2, Min(posXY.X, +xlen / 2));
            double y = Max(-ylen / 2, Min(posXY.Y, +ylen / 2));

            return plane.GetPosition(XYPositionExtensions.Create(x, y));
        }
        /// <summary>
        /// The point is in local coordinates centred on the face, and the bounds are inclusive, so
        /// a point exactly on an edge counts as inside.
        /// </summary>
        public override bool Contains(IXYPosition pointOnPlane)
        {
            if (pointOnPlane == null) throw new ArgumentNullException(nameof(pointOnPlane));

            IXYPosition size = this.Size;
            return Abs(pointOnPlane.X) <= size.X / 2 && Abs(pointOnPlane.Y) <= size.Y / 2;
        }

        /// <summary>
        /// A face is small only when both side lengths are at most the diameter; its centre is the
        /// plane anchor, which is the face centre.
        /// </summary>
        public override bool IsSmall(double diameter, out IPosition smallFaceCenter)
        {
            IOrientedPlane plane = this.GetPlaneAndExtends(out double ulen, out double vlen);
            if (ulen <= diameter && vlen <= diameter)
            {
                smallFaceCenter = plane.AnchorPosition;
                return true;
            }
            else
            {
                smallFaceCenter = null;
                return false;
            }
        }

        public override string ToString()
        {
            return $"{this.Side} of {this.Box}";
        }

        /// <summary>
        /// Equality and hashing use the box and side, so separately created faces for the same side
        /// compare equal, and equal faces share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Box.GetHashCode() ^ this.Side.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            BoxWallFace face = obj as BoxWallFace;
            if (face == null) return false;

            return object.Equals(this.Box, face.Box) && this.Side == face.Side;
        }
    }

    public static class WallExtensions
    {
        /// <summary>
        /// An element that already is a wall is returned unchanged; boxes are tested before panels,
        /// so an element matching both becomes a BoxWall; anything else, including null, yields
        /// null.
        /// </summary>
        public static IWall AsWall(this IElement element)
        {
            if (element is IWall w) return w;
            if (element is IBox b) return new BoxWall(b);
            if (element is IPanelLike p) return new PanelWall(p);
            return null;
        }

        /// <summary>
        /// The opposite of the pick direction is compared with face normals; the final step throws
        /// only when the wall has no faces.
        /// </summary>
        public static IWallFace FindProbablyPickedWallFace(this IWall wall, IUnboundedLine pickLine)
        {
            return wall.IntersectionOrNull(pickLine)?.Face
                ?? wall.FindFaceWithNormalDirectionOrNull(pickLine.Direction.Opposite())
                ?? wall.FindFaceWithSmallestAngleOfNormalDirection(pickLine.Direction.Opposite());
        }

        /// <summary>
        /// Picks the face whose plane gives the largest directed distance to the position; throws
        /// InvalidOperationException when the wall has no faces.
        /// </summary>
        public static IWallFace FindFaceBelow(this IWall wall, IPosition position)
        {
            return wall.Faces.MaximumBy(f => f.Plane.DirectedDistance(position));
        }
        /// <summary>
        /// Uses the pick line's own direction as the camera direction for choosing among several
        /// hits.
        /// </summary>
        public static PickedWallFace IntersectionOrNull(this IWall wall, IUnboundedLine unboundedLine)
        {
            return wall.IntersectionOrNull(unboundedLine, unboundedLine.Direction);
        }
        public static IWallFace FindNearestFace(this IWall wall, IPosition pointOnFace)
        {
            if (pointOnFace == null) throw new ArgumentNullException(nameof(pointOnFace));

            // Distance is measured to each face's own nearest point, which for a box face is
            // clamped to its rectangle; ties keep the earlier face in Faces order.
            return wall.Faces.MinimumBy(face => face.GetNearestPointTo(pointOnFace).DistanceSquared(pointOnFace));
        }
        public static IWallFace FindFaceWithNormalDirectionOrNull(this IWall wall, IDirection direction)
        {
            if (direction == null) throw new ArgumentNullException(nameof(direction));

            // Returns the first face in Faces order whose normal is within the tolerance passed to
            // IsAlmostSame, or null when none matches.
            return wall.Faces.FirstOrDefault(f => f.Plane.NormalDirection.IsAlmostSame(direction, .5));
        }
        public static IWallFace FindFaceWithSmallestAngleOfNormalDirection(this IWall wall, IDirection direction)
        {
            if (direction == null) throw new ArgumentNullException(nameof(direction));

            return wall.Faces.MinimumBy(f => f.Plane.NormalDirection.Angle(direction),
                () => throw new InvalidOperationException($"Wall »{wall}« has no wall faces."));
        }
    }

    /// <summary>
    /// Pairs a hit face with its world-space hit position; the constructor rejects null for either.
    /// </summary>
    public class PickedWallFace
    {
        public IWallFace Face { get; }
        public IPosition Position { get; }

        public PickedWallFace(IWallFace face, IPosition position)
        {
            Face = face ?? throw new ArgumentNullException(nameof(face));
            this.Position = position ?? throw new ArgumentNullException(nameof(position));
        }
    }

    /// <summary>
    /// Holds the element a face belongs to; subclasses supply the plane and the geometric tests.
    /// </summary>
    internal abstract class BaseWallFace : IWallFace
    {
        public IElement Element { get; }
        public abstract IOrientedPlane Plane { get; }
        public abstract bool Contains(IXYPosition pointOnPlane);
        public abstract IPosition GetNearestPointTo(IPosition position);
        public abstract bool IsSmall(double diameter, out IPosition smallFaceCenter);

        protected BaseWallFace(IElement element)
        {
            this.Element = element ?? throw new ArgumentNullException(nameof(element));
        }
    }

    /// <summary>
    /// A face whose outline is a polygon given in the plane's local XY coordinates.
    /// </summary>
    internal abstract class PolygonWallFace : BaseWallFace
    {
        protected PolygonWallFace(IElement element) : base(element) { }
        protected abstract IEnumerable<IXYPosition> PolygonVertices { get; }

        public override IPosition GetNearestPointTo(IPosition position)
        {
            if (position == null) throw new ArgumentNullException(nameof(position));
            // Unlike a box face, this projects onto the unbounded plane without clamping to the
            // polygon outline.
            return this.Plane.NearestPointTo(position);
        }

        public override bool Contains(IXYPosition pointOnPlane)
        {
            if (pointOnPlane == null) throw new ArgumentNullException(nameof(pointOnPlane));
            // Any point whose signed distance to the polygon is at most 0.0001 is accepted, so
            // points lying exactly on an edge count as inside.
            return Polygons.SignedDistance(this.PolygonVertices, pointOnPlane) <= 0.0001;
        }

        public override bool IsSmall(double diameter, out IPosition smallFaceCenter)
        {
            // Small only when the bounding box of the vertices can be computed and both its width
            // and height are at most the diameter; the centre returned is the bounding box centre
            // mapped onto the plane.
            Rectangle aabb = default;
            if (Polygons.BoundingBox(this.PolygonVertices, ref aabb)
                && aabb.Width <= diameter && aabb.Height <= diameter)
            {
                smallFaceCenter = this.Plane.GetPosition(aabb.Center);
                return true;
            }
            else
            {
                smallFaceCenter = null;
                return false;
            }
        }
    }

    internal class PanelWall : IWall
    {
        private IPanelLike PanelElement { get; }

        public IOrientedElement Element => this.PanelElement;
        public IEnumerable<IWallFace> Faces
        {
            get
            {
                yield return new PanelWallFace(this.PanelElement, PanelSide.Front);
                yield return new PanelWallFace(this.PanelElement, PanelSide.Back);
            }
        }

        internal PanelWall(IPanelLike panel)
        {
            if (panel == null) throw new ArgumentNullException(nameof(panel));
            this.PanelElement = panel;
        }

        /// <summary>
        /// Only the two face planes are intersected here; the panel outline is not tested.
        /// </summary>
        public PickedWallFace IntersectionOrNull(IUnboundedLine line, IDirection cameraDirection)
        {
            PanelWallFace front = new PanelWallFace(this.PanelElement, PanelSide.Front);
            PanelWallFace back = new PanelWallFace(this.PanelElement, PanelSide.Back);

            IPosition frontPos = line.IntersectionOrNull(front.Plane);
            IPosition backPos = line.IntersectionOrNull(back.Plane);
            if (frontPos == null && backPos == null) return null;
            if (frontPos == null) return new PickedWallFace(back, backPos);
            if (backPos == null) return new PickedWallFace(front, frontPos);

            // Hits closer than 0.1 are treated as one point and reported as the front face.
            const double distanceConfusion = .1;
            if (frontPos.EqualsAlmost(backPos, distanceConfusion)) return new PickedWallFace(front, frontPos);

            // The direction from the front hit to the back hit is compared with the camera
            // direction: under 90 means the camera reaches the front first, e.g. front at z=100,
            // back at z=0 and camera looking down -Z give 0, so front wins; over 90 picks the
            // back.
            double angleToCamera = frontPos.AsDirectionTo(backPos).Angle(cameraDirection);

            return Abs(angleToCamera) > 90
                ? new PickedWallFace(back, backPos)
                : new PickedWallFace(front, frontPos);
        }

        public override string ToString()
        {
            return this.PanelElement?.ToString() ?? "";
        }
    }

    internal class PanelWallFace : PolygonWallFace, IWallFace
    {
        private readonly IPanelLike Panel;
        private readonly PanelSide Side;

        /// <summary>
        /// The front plane is the panel's own orientation at a position shifted along o.Z by the
        /// justification: by Height/2 for centre, by Height for top, unshifted otherwise; the back
        /// plane sits Height further along -o.Z with X flipped, so its normal is reversed.
        /// </summary>
        public override IOrientedPlane Plane
        {
            get
            {
                IPosition pos = this.Panel.Position;
                IOrientation o = this.Panel.Orientation;
                switch (this.Panel.SurfaceJustification)
                {
                    case SurfaceJustification.HorizontalCentre:
                    case SurfaceJustification.VerticalCentre:
                    case SurfaceJustification.Centre:
                        pos = pos.Offset(o.Z, this.Panel.Height / 2);
                        break;
                    case SurfaceJustification.HorizontalTop:
                    case SurfaceJustification.VerticalTop:
                    case SurfaceJustification.Top:
                        pos = pos.Offset(o.Z, this.Panel.Height);
                        break;
                }
                switch (this.Side)
                {
                    case PanelSide.Front:
                        return o.AsPlaneAt(pos);
                    case PanelSide.Back:
                        return OrientationFactory.CreateWithXY(o.X.Opposite(), o.Y)
                            .AsPlaneAt(pos.Offset(o.Z.Opposite(), this.Panel.Height));
                    default:
                        throw new InvalidOperationException("invalid side");
                }
            }
        }

        /// <summary>
        /// The same panel outline is used as the polygon for both the front and back faces.
        /// </summary>
        protected override IEnumerable<IXYPosition> PolygonVertices => this.Panel.ToPolygon();

        public PanelWallFace(IPanelLike panel, PanelSide side) : base(panel)
        {
            this.Panel = panel ?? throw new ArgumentNullException(nameof(panel));
            this.Side = side;
        }

        public override string ToString()
        {
            return $"{this.Side} of {this.Panel}";
        }

        /// <summary>
        /// Equality and hashing use the panel and side, matching the scheme used by BoxWallFace.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Panel.GetHashCode() ^ this.Side.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            PanelWallFace face = obj as PanelWallFace;
            if (face == null) return false;

            return object.Equals(this.Panel, face.Panel) && this.Side == face.Side;
        }
    }
}
