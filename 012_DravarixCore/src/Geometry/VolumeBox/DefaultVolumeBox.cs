/*
 * Holds an axis-aligned 3D box as six stored bounds, built from points, other boxes or model
 * elements. The element constructor reads the element's WVOL attribute, and the multi-element
 * constructor first turns each element into its own box, then merges them through the base
 * box-list constructor. The + operator returns a new union box, * returns a new intersection box,
 * and Clone copies a box through the same box-list path.
 */
using System;
using System.Linq;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Geometry.VolumeBox
{
    /// <summary>
    /// Default implementation of VolumeBox. Stores the bounding values itself.
    /// </summary>
    public sealed class DefaultVolumeBox : AbstractVolumeBox
    {
        private void SetAll(DefaultVolumeBox box)
        {
            SetAll(box.XMin, box.XMax, box.YMin, box.YMax, box.ZMin, box.ZMax);
        }

        /// <summary>
        /// Each argument left null keeps its current bound, so callers can replace just one side,
        /// for example OverrideBounds(zMax: 3000) changes only ZMax.
        /// </summary>
        public void OverrideBounds(double? xMin = null, double? xMax = null,
                                   double? yMin = null, double? yMax = null,
                                   double? zMin = null, double? zMax = null)
        {
            this.XMin = xMin ?? this.XMin;
            this.XMax = xMax ?? this.XMax;
            this.YMin = yMin ?? this.YMin;
            this.YMax = yMax ?? this.YMax;
            this.ZMin = zMin ?? this.ZMin;
            this.ZMax = zMax ?? this.ZMax;
        }

        /// <summary>
        /// Starts from an empty position list, so the base decides the bounds of a box with no
        /// points.
        /// </summary>
        public DefaultVolumeBox() : this(new IPosition[]{}) { }

        /// <summary>
        /// Writes the six bounds directly, with no merging. Intersection relies on this to keep
        /// computed limits exactly as given.
        /// </summary>
        private DefaultVolumeBox(double xMin, double xMax, double yMin, double yMax, double zMin, double zMax) : base(null, false)
        {
            SetAll(xMin, xMax, yMin, yMax, zMin, zMax);
        }

        public DefaultVolumeBox(params IPosition[] positions) : base(null, positions) { }

        public DefaultVolumeBox(params IVolumeBox[] boxes) : base(null, boxes) { }

        /// <summary>
        /// Only Element instances are read. Any other element, a missing attribute or an array that
        /// is not six long sets the box empty instead.
        /// </summary>
        public DefaultVolumeBox(IElement element) : base(null, false)
        {
            if (element is Element e)
            {
                var boundsArray = e.DbElement.GetDoubleArray(Aveva.Core.Database.DbAttributeInstance.WVOL);
                if (boundsArray != null && boundsArray.Length == 6)
                {
                    // The attribute array is read as three minima (X, Y, Z) followed by three
                    // maxima, so the arguments are regrouped into min/max pairs per axis.
                    SetAll(boundsArray[0], boundsArray[3],
                            boundsArray[1], boundsArray[4],
                            boundsArray[2], boundsArray[5]);
                    return;
                }
            }
            SetEmpty();
        }

        public DefaultVolumeBox(params IElement[] elements) : base(null, elements
                                                                                .Select(e => (IVolumeBox)new DefaultVolumeBox(e)))
        {
        }

        /// <summary>
        /// Each axis takes the larger minimum and the smaller maximum, for example X ranges [0, 10]
        /// and [5, 20] give [5, 10]. No check is made here for a minimum above its maximum.
        /// </summary>
        public static DefaultVolumeBox Intersection(in DefaultVolumeBox box1, in DefaultVolumeBox box2)
        {
            return new DefaultVolumeBox(Math.Max(box1.XMin, box2.XMin),
                                        Math.Min(box1.XMax, box2.XMax),
                                        Math.Max(box1.YMin, box2.YMin),
                                        Math.Min(box1.YMax, box2.YMax),
                                        Math.Max(box1.ZMin, box2.ZMin),
                                        Math.Min(box1.ZMax, box2.ZMax));
        }

        public static DefaultVolumeBox operator +(in DefaultVolumeBox box1, in DefaultVolumeBox box2)
        {
            return new DefaultVolumeBox(box1, box2);
        }

        public static DefaultVolumeBox operator *(in DefaultVolumeBox box1, in DefaultVolumeBox box2)
        {
            return Intersection(box1, box2);
        }

        public override IVolumeBox Clone()
        {
            return new DefaultVolumeBox(this);
        }

        [Obsolete("This method is far too complicated to be easily used. Consider different reimplementation.")]
        public bool MinMaxDirectedDistanceToPlane(IPlane plane, out double min, out double max)
        {
            min = double.PositiveInfinity;
            max = double.NegativeInfinity;

            // An empty box returns false, and the outputs keep their starting infinities.
            if (IsEmpty)
            {
                return false;
            }

            IDirection normal = plane.NormalDirection;
            IPosition anchor = plane.AnchorPosition;

            foreach (double x in new[] { XMin, XMax })
            {
                foreach (double y in new[] { YMin, YMax })
                {
                    foreach (double z in new[] { ZMin, ZMax })
                    {
                        double d = new Position(x, y, z).DirectedDistance(normal, anchor);
                        min = Math.Min(min, d);
                        max = Math.Max(max, d);
                    }
                }
            }

            // Reports success only when both extremes ended finite, which an infinite or NaN
            // corner distance would prevent.
            return double.NegativeInfinity < min && min < double.PositiveInfinity &&
                   double.NegativeInfinity < max && max < double.PositiveInfinity;
        }

        /// <summary>
        /// Projects each edge length onto the unit direction and sums the absolute parts. For
        /// example, a 2×4×6 box along (1, 1, 0) gives 2·0.707 + 4·0.707 ≈ 4.24.
        /// </summary>
        public override double WidthAlong(IDirection direction)
        {
            var v = direction.ToVector();
            v.Normalize();
            return Math.Abs((XMax - XMin) * v.X) +
                   Math.Abs((YMax - YMin) * v.Y) +
                   Math.Abs((ZMax - ZMin) * v.Z);
        }
    }
}
