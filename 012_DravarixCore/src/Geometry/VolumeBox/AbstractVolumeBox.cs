/*
 * Keeps an axis-aligned range box in a local frame given by an orientation, and converts world
 * positions into and out of that frame. The constructor first fixes the orientation and its two
 * matrices, then starts the ranges empty, and later expands them from points or other boxes. Every
 * public query and expansion takes or returns world coordinates, and the six ranges are only read
 * or written in local coordinates. An empty box is stored with each minimum at +∞ and each maximum
 * at −∞, so the first point expanded into it collapses both ends onto that point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Geometry.VolumeBox
{
    /// <summary>
    /// Abstract base class for IVolumeBox implementations
    /// with shared functionality
    /// </summary>
    public abstract class AbstractVolumeBox : IVolumeBox
    {
        public IOrientation Orientation { get; }
        protected double XMin { get; set; }
        protected double XMax { get; set; }
        protected double YMin { get; set; }
        protected double YMax { get; set; }
        protected double ZMin { get; set; }
        protected double ZMax { get; set; }

        /// <summary>
        /// When true, both matrices stay at their default values and local and world coordinates
        /// are treated as identical.
        /// </summary>
        private bool HasDefaultOrientation { get; }
        private Matrix3D WorldToLocalMatrix { get; }
        private Matrix3D LocalToWorldMatrix { get; }

        protected IPosition GetWorldPosition(double x, double y, double z)
        {
            return GetWorldPosition(new Position(x, y, z));
        }
        protected IPosition GetWorldPosition(IPosition localPosition)
        {
            // With the default orientation no transform is applied, and the same instance is
            // returned.
            if (!HasDefaultOrientation)
            {
                var result = LocalToWorldMatrix.Transform(localPosition.ToPoint());
                return result.ToIPosition();
            }
            return localPosition;
        }
        protected IPosition GetLocalPosition(IPosition worldPosition)
        {
            if (!HasDefaultOrientation)
            {
                var result = WorldToLocalMatrix.Transform(worldPosition.ToPoint());
                return result.ToIPosition();
            }
            return worldPosition;
        }
        protected void SetEmpty()
        {
            // Inverted infinite ranges make Math.Min and Math.Max adopt the first value they meet,
            // so no separate "first point" flag is needed.
            SetAll(double.PositiveInfinity, double.NegativeInfinity,
                   double.PositiveInfinity, double.NegativeInfinity,
                   double.PositiveInfinity, double.NegativeInfinity);
        }
        protected void SetAll(double xMin, double xMax,
                              double yMin, double yMax,
                              double zMin, double zMax)
        {
            XMin = xMin;    XMax = xMax;    
            YMin = yMin;    YMax = yMax;    
            ZMin = zMin;    ZMax = zMax;    
        }

        protected AbstractVolumeBox(IOrientation orientation, bool setEmpty = true)
        {
            Orientation = orientation ?? OrientationFactory.DefaultOrientation;
            // An orientation that is only almost the default also skips the matrices, so such a
            // box behaves as unrotated even though Orientation keeps the given value.
            HasDefaultOrientation = orientation == null || 
                        Orientation.IsAlmostSame(OrientationFactory.DefaultOrientation);
            if (!HasDefaultOrientation)
            {
                WorldToLocalMatrix = Orientation.ToMatrix3D();
                var l2w = WorldToLocalMatrix;
                // Transposes all sixteen entries of the world-to-local matrix; for a rotation-only
                // matrix the transpose is its inverse, so this maps local points back to world.
                LocalToWorldMatrix = new Matrix3D(
                    l2w.M11, l2w.M21, l2w.M31, l2w.OffsetX, 
                    l2w.M12, l2w.M22, l2w.M32, l2w.OffsetY, 
                    l2w.M13, l2w.M23, l2w.M33, l2w.OffsetZ, 
                    l2w.M14, l2w.M24, l2w.M34, l2w.M44);
            }
            // With setEmpty false the ranges keep their default of zero, which is a non-empty
            // point box at the local origin, until the subclass sets them.
            if (setEmpty)
            {
                SetEmpty();
            }
        }
        protected AbstractVolumeBox(IOrientation orientation, params IPosition[] positions) 
            : this(orientation, true/*setEmpty*/)
        {
            // With no positions the box stays empty from the chained constructor.
            if (positions.Length > 0)
            {
                var localPositions = positions.Select(p => GetLocalPosition(p)).ToList();
                XMin = localPositions.Min(p => p.X);    XMax = localPositions.Max(p => p.X);    
                YMin = localPositions.Min(p => p.Y);    YMax = localPositions.Max(p => p.Y);    
                ZMin = localPositions.Min(p => p.Z);    ZMax = localPositions.Max(p => p.Z);    
            }
        }
        protected AbstractVolumeBox(IOrientation orientation, 
                                    IEnumerable<IVolumeBox> volumeBoxes)
            : this(orientation, true/*setEmpty*/)
        {
            ExpandTo(volumeBoxes);
        }

        public abstract IVolumeBox Clone();
        public abstract double WidthAlong(IDirection direction);

        /// <summary>
        /// Written with negated &lt;= so that a NaN bound also counts as empty, e.g. the initial
        /// [+∞ .. −∞].
        /// </summary>
        public bool IsEmpty { get { return !(XMin <= XMax) || !(YMin <= YMax) || !(ZMin <= ZMax); } }
        /// <summary>
        /// Strict comparisons: a flat box such as [0..0] x [0..1] x [0..1] is not empty but has no
        /// volume.
        /// </summary>
        public bool HasVolume { get { return XMin < XMax && YMin < YMax && ZMin < ZMax; } }
        /// <summary>
        /// An empty box fails this test, as does a range with an infinite width.
        /// </summary>
        public bool IsBounded 
        { 
            get 
            { 
                // For the empty box the difference is −∞ − +∞ = −∞, whose absolute value is not
                // below +∞, so the test fails.
                return Math.Abs(XMax - XMin) < double.PositiveInfinity && Math.Abs(YMax - YMin) < double.PositiveInfinity &&
                       Math.Abs(ZMax - ZMin) < double.PositiveInfinity; 
            }
        }
        public virtual IPosition Center 
        { 
            // On an empty box each sum is +∞ + −∞, so the coordinates come out NaN.
            get { return GetWorldPosition(0.5 * (XMin + XMax), 0.5 * (YMin + YMax), 0.5 * (ZMin + ZMax)); } 
        }
        public IEnumerable<IPlane> InwardPointingFaces
        {
            // Computed lazily on each enumeration, so it reflects the ranges at that time; each
            // normal points into the box.
            get
            {
                var vect000 = GetWorldPosition(XMin, YMin, ZMin);
                var vect111 = GetWorldPosition(XMax, YMax, ZMax);

                yield return new Plane(vect000, Orientation.X);
                yield return new Plane(vect000, Orientation.Y);
                yield return new Plane(vect000, Orientation.Z);

                yield return new Plane(vect111, Orientation.X.Opposite());
                yield return new Plane(vect111, Orientation.Y.Opposite());
                yield return new Plane(vect111, Orientation.Z.Opposite());
            }
        }
        public IEnumerable<IPosition> Corners
        {
            get
            {
                // Order follows the bits (x, y, z) from 000 to 111, with Z changing fastest.
                yield return GetWorldPosition(XMin, YMin, ZMin);
                yield return GetWorldPosition(XMin, YMin, ZMax);
                yield return GetWorldPosition(XMin, YMax, ZMin);
                yield return GetWorldPosition(XMin, YMax, ZMax);
                yield return GetWorldPosition(XMax, YMin, ZMin);
                yield return GetWorldPosition(XMax, YMin, ZMax);
                yield return GetWorldPosition(XMax, YMax, ZMin);
                yield return GetWorldPosition(XMax, YMax, ZMax);
            }
        }

        public void ExpandBy(double rx, double ry, double rz)
        {
            // Negative radii shrink the box: [0..2] with rx = −1.5 becomes [1.5..0.5], which then
            // reports IsEmpty. An empty box stays empty, because the infinite bounds absorb any
            // finite radius.
            SetAll(XMin - rx, XMax + rx,
                   YMin - ry, YMax + ry,
                   ZMin - rz, ZMax + rz);
        }
        protected void ExpandTo(IEnumerable<IPosition> worldPositions)
        {
            if (worldPositions != null)
            {
                foreach (var w in worldPositions)
                {
                    // Each world point is mapped into this box's frame before the ranges grow, so
                    // the box keeps its orientation.
                    var p = GetLocalPosition(w);
                    // Starting empty, the point (1, 2, 3) gives [1..1] x [2..2] x [3..3]; then (0,
                    // 5, 3) widens it to [0..1] x [2..5] x [3..3].
                    SetAll(Math.Min(XMin, p.X), Math.Max(XMax, p.X),
                           Math.Min(YMin, p.Y), Math.Max(YMax, p.Y),
                           Math.Min(ZMin, p.Z), Math.Max(ZMax, p.Z));
                }
            }
        }
        protected void ExpandTo(IEnumerable<IVolumeBox> boxes)
        {
            if (boxes == null)
            {
                return /* done */;
            }
            foreach (var box in boxes)
            {
                // Empty boxes are skipped so that their infinite bounds cannot widen this box.
                if (!box.IsEmpty)
                {
                    var abBox = box as AbstractVolumeBox;
                    // Boxes in the same frame are merged range by range in local coordinates,
                    // since their ranges are directly comparable.
                    if (abBox != null && abBox.Orientation.IsAlmostSame(Orientation))
                    {
                        XMin = Math.Min(XMin, abBox.XMin);  XMax = Math.Max(XMax, abBox.XMax);
                        YMin = Math.Min(YMin, abBox.YMin);  YMax = Math.Max(YMax, abBox.YMax);
                        ZMin = Math.Min(ZMin, abBox.ZMin);  ZMax = Math.Max(ZMax, abBox.ZMax);
                    }
                    else
                    {
                        // A box in another frame is enclosed by its eight world corners, which can
                        // give a larger box than the rotated original.
                        ExpandTo(box.Corners);
                    }
                }
            }
        }

        public void ExpandTo(params IPosition[] worldPositions)
        {
            ExpandTo(worldPositions.AsEnumerableOrEmpty());
        }
        public void ExpandTo(params IVolumeBox[] boxes)
        {
            ExpandTo(boxes.AsEnumerable());
        }

        public bool Contains(params IPosition[] worldPositions)
        {
            // An empty argument list returns true, and an empty box returns false for any point,
            // because no value lies between XMin > XMax.
            foreach (var w in worldPositions)
            {
                var p = GetLocalPosition(w);
                // Bounds are inclusive, so points on a face or corner count as contained.
                if (!(XMin <= p.X && p.X <= XMax && YMin <= p.Y && p.Y <= YMax && ZMin <= p.Z && p.Z <= ZMax))
                {
                    return false;
                }
            }
            return true;
        }

        public bool IsSame(AbstractVolumeBox other)
        {
            if (this == null)
            {
                return other == null;
            }
            if (other == null)
            {
                return false;
            }
            // Uses exact double equality and a zero tolerance for orientation, unlike the tolerant
            // checks used when merging.
            if (XMin.Equals(other.XMin) && XMax.Equals(other.XMax) &&
                YMin.Equals(other.YMin) && YMax.Equals(other.YMax) &&
                ZMin.Equals(other.ZMin) && ZMax.Equals(other.ZMax) &&
                Orientation.IsAlmostSame(other.Orientation, 0 /*exactly the same*/))
            {
                return true;
            }
            return false;
        }
        public override string ToString()
        {
            // The orientation suffix appears only for boxes that are not treated as
            // default-oriented.
            return string.Format("[{0} .. {1}] x [{2} .. {3}] x [{4} .. {5}]{6}",
                XMin, XMax, YMin, YMax, ZMin, ZMax,
                HasDefaultOrientation ? "" : string.Format(" with {0}", Orientation));
        }
    }
}
