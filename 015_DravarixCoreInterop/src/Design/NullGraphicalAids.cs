/*
 * Implements IGraphicalAids without drawing anything. Each Draw method only validates its
 * arguments, throwing ArgumentNullException or ArgumentOutOfRangeException, and Clear and Flush do
 * nothing. Callers therefore still get argument errors with no graphical output.
 */
using System;
using Dravarix.Core.Geometry;

namespace Dravarix.Core.Interop.Design
{
	public class NullGraphicalAids: IGraphicalAids
	{
		public void DrawArc(IOrientedPlane plane,
			double startAngle, double endAngle,
			double radius, bool antiClockwise)
		{
			if (plane == null) throw new ArgumentNullException("plane");
			// Only the plane and radius are checked; the angles and direction are accepted with
			// any value.
			if (radius <= 0) throw new ArgumentOutOfRangeException("radius");
		}
		
		public void DrawArrow(IPosition start, IDirection direction,
			double length, double headProportion)
		{
			if (start == null) throw new ArgumentNullException("start");
			if (direction == null) throw new ArgumentNullException("direction");
			if (length <= 0) throw new ArgumentOutOfRangeException("length");
			// The range is inclusive, so 0 and 1 both pass, while for example 1.5 throws.
			if (headProportion < 0 || headProportion > 1)
			{
				throw new ArgumentOutOfRangeException("headProportion");
			}
		}
		
		public void DrawFilledBox(IPosition center, IOrientation orientation, double xlen, double ylen, double zlen)
		{
			if (center == null) throw new ArgumentNullException("center");
			if (orientation == null) throw new ArgumentNullException("orientation");
			// A zero size on any axis is rejected as well as a negative one.
			if (xlen <= 0) throw new ArgumentOutOfRangeException("xlen");
			if (ylen <= 0) throw new ArgumentOutOfRangeException("ylen");
			if (zlen <= 0) throw new ArgumentOutOfRangeException("zlen");
		}
		
		public void DrawFilledCylinder(IPosition center, IOrientation orientation, double diameter, double height)
		{
			if (center == null) throw new ArgumentNullException("center");
			if (orientation == null) throw new ArgumentNullException("orientation");
			// The same positive-size rule applies as for the box, and the orientation must be
			// non-null.
			if (diameter <= 0) throw new ArgumentOutOfRangeException("diameter");
			if (height <= 0) throw new ArgumentOutOfRangeException("height");
		}
		
		public void DrawFilledSphere(IPosition center, double diameter)
		{
			if (center == null) throw new ArgumentNullException("center");
			if (diameter <= 0) throw new ArgumentOutOfRangeException("diameter");
		}
		
		public void DrawLine(IPosition start, IPosition end)
		{
			if (start == null) throw new ArgumentNullException("start");
			if (end == null) throw new ArgumentNullException("end");
		}
		
		/// <param name="position">text position</param>
		/// <param name="text">text to write</param>
		public void DrawText(IPosition position, string text)
		{
			if (position == null) throw new ArgumentNullException("position");
			// Only null is rejected; an empty string passes.
			if (text == null) throw new ArgumentNullException("text");
		}
		
		/// <summary>
		/// Nothing is ever stored, so there is nothing to clear or flush.
		/// </summary>
		public void Clear() { }
		
		public void Flush() { }
	}
}
