using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;

using Dravarix.Base.Utils;
using Dravarix.Core.Utils;

namespace Dravarix.Base.Geometry.VolumeBox {
    /// <summary>
    /// This is a class that describes a box in space that may not be on the World axes lines.
    /// Hence, it contains an orientation matrix that defines the direction in which the X, Y and Z axes of the box are pointing.
    /// </summary>
    /// <remarks>
    /// The field values describe the geometry of this box in a local coordinate system which is described by the orientation matrix.
    /// </remarks>
    public abstract class AbstractVolumeBox : IVolumeBox {
        public abstract IVolumeBox Clone();

        public abstract double WidthAlong(IDirection direction);

        public IOrientation Orientation {
            get;
        }

        protected double XMin {
            get;
            set;
        }

        protected double XMax {
            get;
            set;
        }

        protected double YMin {
            get;
            set;
        }

        protected double YMax {
            get;
            set;
        }

        protected double ZMin {
            get;
            set;
        }

        protected double ZMax {
            get;
            set;
        }

        /// <summary>
        /// Whether this aligns with the world coordinate system.
        /// </summary>
        private bool HasDefaultOrientation {
            get;
        }

        private Matrix3D WorldToLocalMatrix {
            get;
        }

        private Matrix3D LocalToWorldMatrix {
            get;
        }

        /// <summary>
        /// Tells whether the volume is conceptually empty, for example when the Min = +Infinity and the Max = -Infinity
        /// This is a distinct situation from IsBounded (no information at all) or from any defined volume (which would be Min &lt; Max)
        /// </summary>
        public bool IsEmpty {
            get {
                return !(this.XMin <= this.XMax) || !(this.YMin <= this.YMax) || !(this.ZMin <= this.ZMax);
            }
        }

        public bool HasVolume {
            get {
                return this.XMin < this.XMax && this.YMin < this.YMax && this.ZMin < this.ZMax;
            }
        }

        /// <summary>
        /// Tells whether the six extreme values are finite or not.
        /// Finite means that there must have been at least one external expansion, leading to a distance between min and max that is less than infinity.
        /// Infinite distance is the special case of IsEmpty.
        /// </summary>
        public bool IsBounded {
            get {
                return Math.Abs(this.XMax - this.XMin) < double.PositiveInfinity && Math.Abs(this.YMax - this.YMin) < double.PositiveInfinity && Math.Abs(this.ZMax - this.ZMin) < double.PositiveInfinity;
            }
        }

        public virtual IPosition Center {
            get {
                return this.GetWorldPosition(0.5 * (this.XMin + this.XMax), 0.5 * (this.YMin + this.YMax), 0.5 * (this.ZMin + this.ZMax));
            }
        }

        public IEnumerable<IPlane> InwardPointingFaces {
            get {
                IPosition from = this.GetWorldPosition(this.XMin, this.YMin, this.ZMin);
                IPosition to = this.GetWorldPosition(this.XMax, this.YMax, this.ZMax);
                IOrientation orientation = this.Orientation;
                yield return new Plane(from, orientation.X);
                yield return new Plane(from, orientation.Y);
                yield return new Plane(from, orientation.Z);
                yield return new Plane(to, orientation.X.Opposite());
                yield return new Plane(to, orientation.Y.Opposite());
                yield return new Plane(to, orientation.Z.Opposite());
            }
        }

        public IEnumerable<IPosition> ExtremeCorners {
            get {
                yield return this.GetWorldPosition(this.XMin, this.YMin, this.ZMin);
                yield return this.GetWorldPosition(this.XMax, this.YMax, this.ZMax);
            }
        }

        public IEnumerable<IPosition> Corners {
            get {
                yield return this.GetWorldPosition(this.XMin, this.YMin, this.ZMin);
                yield return this.GetWorldPosition(this.XMin, this.YMin, this.ZMax);
                yield return this.GetWorldPosition(this.XMin, this.YMax, this.ZMin);
                yield return this.GetWorldPosition(this.XMin, this.YMax, this.ZMax);
                yield return this.GetWorldPosition(this.XMax, this.YMin, this.ZMin);
                yield return this.GetWorldPosition(this.XMax, this.YMin, this.ZMax);
                yield return this.GetWorldPosition(this.XMax, this.YMax, this.ZMin);
                yield return this.GetWorldPosition(this.XMax, this.YMax, this.ZMax);
            }
        }

        protected IPosition GetWorldPosition(double x, double y, double z) {
            return this.GetWorldPosition(new Position(x, y, z));
        }

        protected IPosition GetWorldPosition(IPosition localPosition) {
            if (!this.HasDefaultOrientation) {
                var transformedPosition = this.LocalToWorldMatrix.Transform(localPosition.ToPoint());
                return transformedPosition.ToIPosition();
            } else {
                return localPosition;
            }
        }

        protected IPosition GetLocalPosition(IPosition worldPosition) {
            if (!this.HasDefaultOrientation) {
                var transformedPosition = this.WorldToLocalMatrix.Transform(worldPosition.ToPoint());
                return transformedPosition.ToIPosition();
            } else {
                return worldPosition;
            }
        }

        protected AbstractVolumeBox(IOrientation orientation, bool setEmpty = true) {
            this.Orientation = orientation ?? OrientationFactory.DefaultOrientation;
            this.HasDefaultOrientation = orientation == null || this.Orientation.IsAlmostSame(OrientationFactory.DefaultOrientation, 0.5);
            if (!this.HasDefaultOrientation) {
                Matrix3D worldToLocal = this.Orientation.ToWorldToLocalMatrix3D();
                this.WorldToLocalMatrix = worldToLocal;
                this.LocalToWorldMatrix = new Matrix3D(worldToLocal.M11, worldToLocal.M21, worldToLocal.M31, worldToLocal.OffsetX,
                                                       worldToLocal.M12, worldToLocal.M22, worldToLocal.M32, worldToLocal.OffsetY,
                                                       worldToLocal.M13, worldToLocal.M23, worldToLocal.M33, worldToLocal.OffsetZ,
                                                       worldToLocal.M14, worldToLocal.M24, worldToLocal.M34, worldToLocal.M44);
            }
            if (setEmpty) {
                this.SetEmpty();
            }
        }

        protected AbstractVolumeBox(IOrientation orientation, params IPosition[] positions) : this(orientation, positions?.AsEnumerable()) {
            if (positions != null && positions.Length != 0) {
                IList<IPosition> localPositions = positions.Select(p => this.GetLocalPosition(p)).ToList();
                this.XMin = localPositions.Min(p => p.X);
                this.XMax = localPositions.Max(p => p.X);
                this.YMin = localPositions.Min(p => p.Y);
                this.YMax = localPositions.Max(p => p.Y);
                this.ZMin = localPositions.Min(p => p.Z);
                this.ZMax = localPositions.Max(p => p.Z);
            }
        }

        protected AbstractVolumeBox(IOrientation orientation, IEnumerable<IPosition> positions) : this(orientation, true) {
            if (positions != null) {
                IList<IPosition> localPositions = positions.Select(p => this.GetLocalPosition(p)).ToList();
                if (localPositions.Count == 0) {
                    return;
                }
                this.XMin = localPositions.Min(p => p.X);
                this.XMax = localPositions.Max(p => p.X);
                this.YMin = localPositions.Min(p => p.Y);
                this.YMax = localPositions.Max(p => p.Y);
                this.ZMin = localPositions.Min(p => p.Z);
                this.ZMax = localPositions.Max(p => p.Z);
            }
        }

        protected AbstractVolumeBox(IOrientation orientation, IEnumerable<IVolumeBox> volumeBoxes) : this(orientation, true) {
            this.ExpandTo(volumeBoxes);
        }

        protected void SetEmpty() {
            this.SetAll(double.PositiveInfinity, double.NegativeInfinity, double.PositiveInfinity, double.NegativeInfinity, double.PositiveInfinity, double.NegativeInfinity);
        }

        protected void SetAll(double xMin, double xMax, double yMin, double yMax, double zMin, double zMax) {
            this.XMin = xMin;
            this.XMax = xMax;
            this.YMin = yMin;
            this.YMax = yMax;
            this.ZMin = zMin;
            this.ZMax = zMax;
        }

        public void ExpandBy(double rx, double ry, double rz) {
            this.SetAll(this.XMin - rx, this.XMax + rx, this.YMin - ry, this.YMax + ry, this.ZMin - rz, this.ZMax + rz);
        }

        #region ExpandTo by Positions or by VolumeBoxes

        protected void ExpandTo(IEnumerable<IPosition> worldPositions) {
            if (worldPositions != null) {
                foreach (IPosition wp in worldPositions) {
                    IPosition lp = this.GetLocalPosition(wp);
                    this.SetAll(Math.Min(this.XMin, lp.X), Math.Max(this.XMax, lp.X), Math.Min(this.YMin, lp.Y), Math.Max(this.YMax, lp.Y), Math.Min(this.ZMin, lp.Z), Math.Max(this.ZMax, lp.Z));
                }
            }
        }

        protected void ExpandTo(IEnumerable<IVolumeBox> boxes) {
            if (boxes != null) {
                foreach (IVolumeBox box in boxes) {
                    if (!box.IsEmpty) {
                        var abstractBox = box as AbstractVolumeBox;
                        if (abstractBox != null && abstractBox.Orientation.IsAlmostSame(this.Orientation, 0.5)) { // if the orientation is the same, try to do the local-to-local expansion rather than from-world-to-world. The net resultant orientation of a box and a box collection is to be the orientation of the box collection. This is possible because the two orientations are theoritically the same.
                            this.XMin = Math.Min(this.XMin, abstractBox.XMin);
                            this.XMax = Math.Max(this.XMax, abstractBox.XMax);
                            this.YMin = Math.Min(this.YMin, abstractBox.YMin);
                            this.YMax = Math.Max(this.YMax, abstractBox.YMax);
                            this.ZMin = Math.Min(this.ZMin, abstractBox.ZMin);
                            this.ZMax = Math.Max(this.ZMax, abstractBox.ZMax);
                        } else {
                            this.ExpandTo(box.Corners);
                        }
                    }
                }
            }
        }

        public void ExpandTo(params IPosition[] worldPositions) {
            this.ExpandTo(worldPositions.AsEnumerableOrEmpty());
        }

        public void ExpandTo(params IVolumeBox[] boxes) {
            this.ExpandTo(boxes.AsEnumerable());
        }

        #endregion

        public bool Contains(IPosition position, double tolerance = 0) {
            IPosition lp = this.GetLocalPosition(position);
            return this.XMin - tolerance <= lp.X && lp.X <= this.XMax + tolerance && this.YMin - tolerance <= lp.Y && lp.Y <= this.YMax + tolerance && this.ZMin - tolerance <= lp.Z && lp.Z <= this.ZMax + tolerance;
        }

        public bool Contains(params IPosition[] worldPositions) {
            foreach (IPosition position in worldPositions) {
                IPosition lp = this.GetLocalPosition(position);
                if (!(this.XMin <= lp.X) || !(lp.X <= this.XMax) || !(this.YMin <= lp.Y) || !(lp.Y <= this.YMax) || !(this.ZMin <= lp.Z) || !(lp.Z <= this.ZMax)) {
                    return false;
                }
            }
            return true;
        }

        #region Equals and Comparison

        /// <summary>
        /// Same to Equals() except for considering their null statuses: Box instance == null must returnes true.
        /// </summary>
        /// <returns>true if this VolumeBox is the same to the other.</returns>
        public bool IsSame(AbstractVolumeBox other) {
            return (this == null) ? (other == null) : (other != null) && this.XMin.Equals(other.XMin) && this.XMax.Equals(other.XMax) && this.YMin.Equals(other.YMin) && this.YMax.Equals(other.YMax) && this.ZMin.Equals(other.ZMin) && this.ZMax.Equals(other.ZMax) && this.Orientation.IsAlmostSame(other.Orientation, 0);
        }
        #endregion

        public override string ToString() {
            return $"[{this.XMin} .. {this.XMax}] x [{this.YMin} .. {this.YMax}] x [{this.ZMin} .. {this.ZMax}]{(this.HasDefaultOrientation ? "" : $" with {this.Orientation}")}";
        }
    }
}
