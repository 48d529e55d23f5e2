/*
 * Volume box that carries an IOrientation, which each constructor hands to AbstractVolumeBox
 * together with explicit bounds, positions or other boxes. Clone copies the six bounds and keeps
 * the same orientation. SliceTo reduces the Z range to a thin slab around one position, and
 * WidthAlong measures the spread of the corners along a direction.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Geometry.VolumeBox
{
	public class OrientedVolumeBox : AbstractVolumeBox
	{
		public OrientedVolumeBox(IOrientation orientation) : base(orientation, true)
		{
		}

		public OrientedVolumeBox(double xMin, double xMax, double yMin, double yMax, double zMin, double zMax, IOrientation orientation) : base(orientation, false)
		{
			SetAll(xMin, xMax, yMin, yMax, zMin, zMax);
		}

		public OrientedVolumeBox(IOrientation orientation, params IPosition[] positions) : base(orientation, positions)
		{
		}

		public OrientedVolumeBox(IOrientation orientation, IEnumerable<IPosition> positions) : base(orientation, positions)
		{
		}

		public OrientedVolumeBox(IOrientation orientation, IEnumerable<IVolumeBox> boxes) : base(orientation, boxes)
		{
		}

		public OrientedVolumeBox(IOrientation orientation, params IVolumeBox[] boxes) : base(orientation, (IEnumerable<IVolumeBox>)boxes)
		{
		}



		public void SliceTo(IPosition slicePosition)
		{
			// Z gets an inverted, empty range before ExpandTo, and afterwards each side is pushed
			// out by one unit.
			ZMax = double.NegativeInfinity;
			ZMin = double.PositiveInfinity;
			ExpandTo(slicePosition);
			ZMax++;
			ZMin--;
		}

		public override IVolumeBox Clone()
		{
			return new OrientedVolumeBox(XMin, XMax, YMin, YMax, ZMin, ZMax, this.Orientation);
		}

		public override double WidthAlong(IDirection direction)
		{
			var corners = Corners.ToList();
			// The width is the largest directed distance of any corner from Position.Origin minus
			// the smallest.
			var minDirectionDistance = corners.Min(c => Position.Origin.DirectedDistance(direction, c));
			return corners.Max(c => Position.Origin.DirectedDistance(direction, c)) - minDirectionDistance;
		}
	}
}
