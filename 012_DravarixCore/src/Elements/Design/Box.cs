/*
 * Models a box element whose three edge lengths are stored on the database element, and exposes
 * its six sides as rectangular wall faces. Each BoxWallFace derives its plane and extents on
 * demand from the box's current position, orientation and lengths, so a face always reflects later
 * edits to the box. IntersectionOrNull intersects a line with each face plane, keeps only hits
 * inside a face's rectangle, and returns the hit where the line enters the box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Helper;

// for ReSharper
// ReSharper disable once CheckNamespace
#pragma warning disable 1591

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    /// A <see cref="IBox"/> implementation.
    /// </summary>
    class Box : OrientedElement, IBox
    {
        public Box(DbElement dbElement)
            : base(dbElement, DbElementTypeInstance.BOX)
        {
        }

        #region IBox implementation

        public double XLength
        {
            get
            {
                return DbElement.GetDouble(DbAttributeInstance.XLEN);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.XLEN, value);
            }
        }

        public double YLength
        {
            get
            {
                return DbElement.GetDouble(DbAttributeInstance.YLEN);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.YLEN, value);
            }
        }

        public double ZLength
        {
            get
            {
                return DbElement.GetDouble(DbAttributeInstance.ZLEN);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.ZLEN, value);
            }
        }

        /// <summary>
        /// The iterator builds six new face objects on each enumeration; its order differs from
        /// SixIntersections, which does not affect results.
        /// </summary>
        public IEnumerable<IWallFace> Faces
        {
            get
            {
                yield return new BoxWallFace(this, BoxSide.PositiveX);
                yield return new BoxWallFace(this, BoxSide.PositiveY);
                yield return new BoxWallFace(this, BoxSide.PositiveZ);
                yield return new BoxWallFace(this, BoxSide.NegativeX);
                yield return new BoxWallFace(this, BoxSide.NegativeY);
                yield return new BoxWallFace(this, BoxSide.NegativeZ);
            }
        }

        public PickedWallFace IntersectionOrNull(IUnboundedLine line)
        {
            PickedWallFace result = null;
            // The reference point is the line point nearest the box centre, moved backwards along
            // the line by the sum of the edge lengths, which always exceeds the half diagonal.
            // Example: lengths 2, 4, 6 give an offset of 12, while the half diagonal is about
            // 3.74. The point therefore lies outside the box, and the hit closest to it is the
            // entry face.
            var firstIntersection = line.NearestPointTo(Position).Offset(line.Direction, -(XLength + YLength + ZLength));
            double bestDistanceFromIntersection = double.PositiveInfinity;
            foreach (var intersection in Intersections(line))
            {
                var distance = firstIntersection.DistanceSquared(intersection.Position);
                if (distance < bestDistanceFromIntersection)
                {
                    result = intersection;
                    bestDistanceFromIntersection = distance;
                }
            }

            // Null when no face rectangle is crossed, for instance when the line misses the box.
            return result;
        }
        #endregion
        private IEnumerable<PickedWallFace> Intersections(IUnboundedLine line)
        {
            // Drops the null results of faces that the line does not cross.
            return SixIntersections(line).Where(p => p != null);
        }

        private IEnumerable<PickedWallFace> SixIntersections(IUnboundedLine line)
        {
            yield return IntersectFace(BoxSide.PositiveX, line);
            yield return IntersectFace(BoxSide.NegativeX, line);
            yield return IntersectFace(BoxSide.PositiveY, line);
            yield return IntersectFace(BoxSide.NegativeY, line);
            yield return IntersectFace(BoxSide.PositiveZ, line);
            yield return IntersectFace(BoxSide.NegativeZ, line);
        }

        private PickedWallFace IntersectFace(BoxSide side, IUnboundedLine line)
        {
            var face = new BoxWallFace(this, side);
            var plane = face.Plane;
            // Null here is taken as no single intersection, such as a line parallel to the face
            // plane.
            var position = line.IntersectionOrNull(plane);
            if (position == null) return null;
            // The in-plane offset is measured from the face centre, which is what Contains
            // expects.
            if (!face.Contains(plane.NearestOffsetTo(position))) return null;
            return new PickedWallFace(face, position);
        }
    }

    /// <summary>
    /// Implementation of the faces of a <see cref="Box"></see>.
    /// </summary>
    class BoxWallFace : BaseWallFace
    {
        public BoxWallFace(IBox box, BoxSide side) : base(box)
        {
            Box = box;
            Side = side;
        }

        private IBox Box { get; }

        private BoxSide Side { get; }

        #region IWallFace Members

        /// <summary>
        /// Only the plane is needed here, so both extents are discarded.
        /// </summary>
        public override IOrientedPlane Plane => GetPlaneAndExtends(out _, out _);

        public override IPosition GetNearestPointTo(IPosition position)
        {
            if (position == null) throw new ArgumentNullException(nameof(position));
            var result = GetPlaneAndExtends(out var ulen, out var vlen);
            var inPlane = result.NearestOffsetTo(position);
            // Clamps the projected point into the face rectangle; with ulen 4 and an in-plane X of
            // 3, u becomes 2.
            var u = Math.Max(-ulen / 2, Math.Min(inPlane.X, ulen / 2));
            var v = Math.Max(-vlen / 2, Math.Min(inPlane.Y, vlen / 2));
            return result.GetPosition(XYPositionExtensions.Create(u, v));
        }

        public override bool Contains(IXYPosition pointOnPlane)
        {
            if (pointOnPlane == null) throw new ArgumentNullException(nameof(pointOnPlane));
            var size = Size;
            // The bounds are inclusive, so points on an edge count as inside.
            return Math.Abs(pointOnPlane.X) <= size.X / 2 && Math.Abs(pointOnPlane.Y) <= size.Y / 2;
        }

        public override bool IsSmall(double diameter, out IPosition smallFaceCenter)
        {
            var plane = GetPlaneAndExtends(out var ulen, out var vlen);
            // A face counts as small only when both extents fit within the diameter; then its
            // centre is reported.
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

        private IXYPosition Size
        {
            get
            {
                GetPlaneAndExtends(out var ulen, out var vlen);
                return XYPositionExtensions.Create(ulen, vlen);
            }
        }
        #endregion

        /// <summary>
        /// Each plane is anchored at the box centre moved half the box length along the face
        /// normal, and ulen and vlen are the two box lengths lying in that face. The u and v axes
        /// are chosen so that u cross v points away from the box, for example Y cross Z gives X on
        /// PositiveX and -X cross Y gives -Z on NegativeZ.
        /// </summary>
        private IOrientedPlane GetPlaneAndExtends(out double ulen, out double vlen)
        {
            var axes = Box.Orientation;
            switch (Side)
            {
                case BoxSide.PositiveX:
                    ulen = Box.YLength;
                    vlen = Box.ZLength;
                    return OrientationFactory.CreateWithXY(axes.Y, axes.Z).AsPlaneAt(Box.Position.Offset(axes.X, Box.XLength / 2));
                case BoxSide.NegativeX:
                    ulen = Box.YLength;
                    vlen = Box.ZLength;
                    return OrientationFactory.CreateWithXY(axes.Y.Opposite(), axes.Z).AsPlaneAt(Box.Position.Offset(axes.X, -Box.XLength / 2));
                case BoxSide.PositiveY:
                    ulen = Box.XLength;
                    vlen = Box.ZLength;
                    return OrientationFactory.CreateWithXY(axes.X.Opposite(), axes.Z).AsPlaneAt(Box.Position.Offset(axes.Y, Box.YLength / 2));
                case BoxSide.NegativeY:
                    ulen = Box.XLength;
                    vlen = Box.ZLength;
                    return OrientationFactory.CreateWithXY(axes.X, axes.Z).AsPlaneAt(Box.Position.Offset(axes.Y, -Box.YLength / 2));
                case BoxSide.PositiveZ:
                    ulen = Box.XLength;
                    vlen = Box.YLength;
                    return OrientationFactory.CreateWithXY(axes.X, axes.Y).AsPlaneAt(Box.Position.Offset(axes.Z, Box.ZLength / 2));
                case BoxSide.NegativeZ:
                    ulen = Box.XLength;
                    vlen = Box.YLength;
                    return OrientationFactory.CreateWithXY(axes.X.Opposite(), axes.Y).AsPlaneAt(Box.Position.Offset(axes.Z, -Box.ZLength / 2));
                default:
                    // Reached only for a BoxSide value outside the six named sides.
                    throw new InvalidOperationException("invalid Side");
            }
        }

        public override string ToString()
        {
            return string.Format("{0} of {1}", Side, Box);
        }

        /// <summary>
        /// Combines the same two values that Equals compares, so equal faces hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            // ReSharper disable once NonReadonlyMemberInGetHashCode
            return Box.GetHashCode() ^ Side.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var other = obj as BoxWallFace;
            if (other == null) return false;
            // Two face objects created separately for the same box and side compare equal.
            return Equals(Box, other.Box) && Side == other.Side;
        }
    }
}
