/*
 * Builds boxes whose axes follow a given orientation, from an element's local volume, explicit
 * positions, other elements or other boxes, all fed through the AbstractVolumeBox constructors.
 * The element constructor reads the LVOL attribute through the AVEVA database, turns its six
 * values into eight corner positions and expands the box to hold them. GetSteelSliceBox starts
 * from a section's own box, then rebuilds only its Z range around the centerline point nearest the
 * requested position. WidthAlong measures how far the box's corners spread along any direction.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Geometry.VolumeBox {
    public class OrientedVolumeBox : AbstractVolumeBox {
        public static OrientedVolumeBox GetSteelSliceBox(ISectionLike section, IPosition slicePosition) {
            OrientedVolumeBox result = new OrientedVolumeBox((IOrientedElement)section);
            var sectionPosition = section.AsBoundedCenterline().NearestPointTo(slicePosition);
            // Inverting the Z range lets the next ExpandTo set ZMin and ZMax from the slice point
            // alone, while X and Y keep the section's extents unless the point lies outside them.
            result.ZMax = double.NegativeInfinity;
            result.ZMin = double.PositiveInfinity;
            result.ExpandTo(sectionPosition);
            // Pads the slice one unit each way, so a point at local Z 250 gives a Z range of 249
            // to 251.
            result.ZMax++;
            result.ZMin--;
            return result;
        }

        private OrientedVolumeBox(IOrientation orientation) : base(orientation, true) { }
        private OrientedVolumeBox(double xMin, double xMax, double yMin, double yMax, double zMin, double zMax, IOrientation orientation) : base(orientation, false) {
            SetAll(xMin, xMax, yMin, yMax, zMin, zMax);
        }
        private OrientedVolumeBox(OrientedVolumeBox box) : base(box.Orientation, Enumerable.Repeat<IVolumeBox>(box, 1)) { }

        public OrientedVolumeBox(IOrientedElement element) : base(element.Orientation, true) {
            ExpandTo(GetLocalVolumeCorners(element));
        }
        /// <summary>
        /// Runs lazily as an iterator, so the database reads happen only when the corners are
        /// enumerated. If a read throws, nothing is yielded and the element adds no extent.
        /// </summary>
        private static IEnumerable<IPosition> GetLocalVolumeCorners(IOrientedElement element) {
            double[] lvol;
            try {
                var dbElement = (element as Element).DbElement;
                var qualifier = new Aveva.Core.Database.DbQualifier();
                qualifier.wrtQualifier = dbElement;
                lvol = dbElement.GetDoubleArray(Aveva.Core.Database.DbAttributeInstance.LVOL, qualifier);
            } catch { yield break; }
            // Tubing takes its position and orientation from the previous element rather than from
            // itself.
            var lpos = element is ITubingLike ? (IOrientedElement)(element as ITubingLike).PreviousOrNull : element;
            if (lpos == null) yield break;
            var position = lpos.Position;
            var orientation = lpos.Orientation;
            // Straight generic sections take their orientation from the ORI attribute instead, and
            // a failed read again yields no corners.
            if (element is IStraightStructuralGenericSection) {
                try {
                    orientation = (element as Element).DbElement.GetOrientation(Aveva.Core.Database.DbAttributeInstance.ORI).ToIOrientation();
                } catch { yield break; }
            }
            // The eight corners combine each value pair: lvol[0] or lvol[3] along X, lvol[1] or
            // lvol[4] along Y, and lvol[2] or lvol[5] along Z.
            yield return position.Offset(orientation.X, lvol[0]).Offset(orientation.Y, lvol[1]).Offset(orientation.Z, lvol[2]);
            yield return position.Offset(orientation.X, lvol[0]).Offset(orientation.Y, lvol[1]).Offset(orientation.Z, lvol[5]);
            yield return position.Offset(orientation.X, lvol[0]).Offset(orientation.Y, lvol[4]).Offset(orientation.Z, lvol[2]);
            yield return position.Offset(orientation.X, lvol[0]).Offset(orientation.Y, lvol[4]).Offset(orientation.Z, lvol[5]);
            yield return position.Offset(orientation.X, lvol[3]).Offset(orientation.Y, lvol[1]).Offset(orientation.Z, lvol[2]);
            yield return position.Offset(orientation.X, lvol[3]).Offset(orientation.Y, lvol[1]).Offset(orientation.Z, lvol[5]);
            yield return position.Offset(orientation.X, lvol[3]).Offset(orientation.Y, lvol[4]).Offset(orientation.Z, lvol[2]);
            yield return position.Offset(orientation.X, lvol[3]).Offset(orientation.Y, lvol[4]).Offset(orientation.Z, lvol[5]);
        }

        public OrientedVolumeBox(IOrientation orientation, params IPosition[] positions) : base(orientation, positions) { }
        public OrientedVolumeBox(IOrientation orientation, IElement element) : base(orientation, Enumerable.Repeat<IVolumeBox>(new DefaultVolumeBox(element), 1)) { }
        public OrientedVolumeBox(IOrientation orientation, params IElement[] elements) : this(orientation, elements.AsEnumerableOrEmpty()) { }
        /// <summary>
        /// Oriented elements get a box from their own local volume, while other elements are
        /// wrapped in a DefaultVolumeBox within the given orientation.
        /// </summary>
        public OrientedVolumeBox(IOrientation orientation, IEnumerable<IElement> elements) : base(orientation, elements.Select(e => e as IOrientedElement == null ?
                new OrientedVolumeBox(orientation, e) :
                new OrientedVolumeBox(e as IOrientedElement)).Cast<IVolumeBox>()) { }
        public OrientedVolumeBox(IOrientation orientation, IEnumerable<IVolumeBox> boxes) : base(orientation, boxes) { }

        public override IVolumeBox Clone() {
            return new OrientedVolumeBox(XMin, XMax, YMin, YMax, ZMin, ZMax, Orientation);
        }

        public override double WidthAlong(IDirection direction) {
            // The list is built once because Min and Max each walk the corners.
            var corners = Corners.ToList();
            // Each corner is projected from the origin onto the direction, so projections of 2 and
            // 7 give a width of 5.
            var lowest = corners.Min(c => Position.Origin.DirectedDistance(direction, c));
            var highest = corners.Max(c => Position.Origin.DirectedDistance(direction, c));
            return highest - lowest;
        }
    }
}
