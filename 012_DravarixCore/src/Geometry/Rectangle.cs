/*
 * Represents an axis-aligned rectangle by four public bounds, where unordered bounds mark
 * emptiness and infinite bounds mark unconstrained sides. Factories turn a corner or centre plus a
 * size, or two points, into bounds. FromPoints, Rotate and the params UnionHull start from a
 * zero-size or Empty rectangle and widen it with Min and Max. This works because any real value
 * replaces Empty's +infinity minima and -infinity maxima. ExtendTo, ExpandBy, Round and Rotate
 * change the struct in place, while ExpandedBy and Rounded copy the value and change the copy.
 * Equality compares all four bounds exactly, with no tolerance.
 */
using System;
using System.Linq;

namespace Dravarix.Core.Geometry
{
#pragma warning disable IDE1006 // Naming Styles

	/// <summary>
	/// Represents a two-dimensional rectangle that has undefined bounds or is constrained in a subset of dimensions.
	/// Deals gracefully with special values such as infinity and negative infinity.
	/// </summary>
	public partial struct Rectangle : IEquatable<Rectangle>
#pragma warning restore IDE1006 // Naming Styles
	{
		/// <summary>
		/// Represents a non-existing or degenerate rectangle.
		/// </summary>
		public static readonly Rectangle Empty = new Rectangle(double.PositiveInfinity, double.PositiveInfinity, double.NegativeInfinity, double.NegativeInfinity);

		/// <summary>
		/// Represents a rectangle that covers everything in the whole space, or where the bounds are completely unconstrained.
		/// </summary>
		public static readonly Rectangle WholeSpace = new Rectangle(double.NegativeInfinity, double.NegativeInfinity, double.PositiveInfinity, double.PositiveInfinity);

		/// <summary>
		/// The smallest value of X (the horizontal distance) on the rectangle, or infinity if the rectangle is empty.
		/// </summary>
		public double XMin;

		/// <summary>
		/// The largest value of X (the horizontal distance) on the rectangle, or negative inifnity if the rectangle is empty.
		/// </summary>
		public double XMax;

		/// <summary>
		/// The smallest value of Y (the vertical distance) on the rectangle, or infinity if the rectangle is empty.
		/// </summary>
		public double YMin;

		/// <summary>
		/// The largest value of Y (the vertical distance) on the rectangle, or negative inifnity if the rectangle is empty.
		/// </summary>
		public double YMax;

		/// <summary>
		/// Gets whether the rectangle has no or negative area.
		/// </summary>
		public bool IsEmpty => !(XMin <= XMax) || !(YMin <= YMax);

		/// <summary>
		/// Gets whether the rectangle has a positive area.
		/// </summary>
		public bool HasArea => XMin < XMax && YMin < YMax;

		/// <summary>
		/// Gets whether the rectangle is finitely bounded.
		/// </summary>
		public bool IsBounded => Width < double.PositiveInfinity && Height < double.PositiveInfinity;

		/// <summary>
		/// Gets the position of the top-left corner of the rectangle.
		/// </summary>
		public IXYPosition LeftTop => XYPosition.Create(XMin, YMax);

		/// <summary>
		/// Gets the position of the top edge of the rectangle.
		/// </summary>
		public IXYPosition CenterTop => XYPosition.Create(0.5 * (XMin + XMax), YMax);

		/// <summary>
		/// Gets the position of the top-right corner of the rectangle.
		/// </summary>
		public IXYPosition RightTop => XYPosition.Create(XMax, YMax);

		/// <summary>
		/// Gets the position of the left edge of the rectangle.
		/// </summary>
		public IXYPosition LeftCenter => XYPosition.Create(XMin, 0.5 * (YMin + YMax));

		/// <summary>
		/// Gets the position of the center of the rectangle.
		/// </summary>
		public IXYPosition Center => XYPosition.Create(0.5 * XMin + 0.5 * XMax, 0.5 * YMin + 0.5 * YMax);

		/// <summary>
		/// Gets the position of the right edge of the rectangle.
		/// </summary>
		public IXYPosition RightCenter => XYPosition.Create(XMax, 0.5 * (YMin + YMax));

		/// <summary>
		/// Gets the position of the bottom-left corner of the rectangle.
		/// </summary>
		public IXYPosition LeftBottom => XYPosition.Create(XMin, YMin);

		/// <summary>
		/// Gets the position of the bottom edge of the rectangle.
		/// </summary>
		public IXYPosition CenterBottom => XYPosition.Create(0.5 * (XMin + XMax), YMin);

		/// <summary>
		/// Gets the position of the bottom-right corner of the rectangle.
		/// </summary>
		public IXYPosition RightBottom => XYPosition.Create(XMax, YMin);

		/// <summary>
		/// Gets the ordinate of the top side of the rectangle.
		/// </summary>
		public double Top => YMax;

		/// <summary>
		/// Gets the ordinate of the bottom side of the rectangle.
		/// </summary>
		public double Bottom => YMin;

		/// <summary>
		/// Gets the abscissa of the right side of the rectangle.
		/// </summary>
		public double Right => XMax;

		/// <summary>
		/// Gets the abscissa of the left side of the rectangle.
		/// </summary>
		public double Left => XMin;

		/// <summary>
		/// Gets the size of the rectangle.
		/// </summary>
		public XYSize Size => new XYSize(Width, Height);

		/// <summary>
		/// Gets the width of the rectangle.
		/// </summary>
		public double Width => XMax - XMin;

		/// <summary>
		/// Gets the height of the rectangle.
		/// </summary>
		public double Height => YMax - YMin;

		/// <summary>
		/// Initializes a new instance with the specified dimensions.
		/// This won't check if the bounds are consistent and non-empty, so "Empty" special-value needs to be specified as non-ordered, in such a way that the bounds will never be updated by setting XMin etc. to different values.
		/// This constructor isn't public to prevent having to check the bounds in every use case.
		/// </summary>
		private Rectangle(double xMin, double yMin, double xMax, double yMax)
		{
			// Values are stored as given, with no ordering check. This is how Empty gets XMin
			// above XMax, and a negative size passed to a corner factory likewise yields a
			// rectangle that IsEmpty reports as empty.
			XMin = xMin;
			YMin = yMin;
			XMax = xMax;
			YMax = yMax;
		}

		/// <summary>
		/// Gets the smallest box containing the two positions.
		/// </summary>
		public static Rectangle FromPoints(IXYPosition p1, IXYPosition p2)
		{
			// A zero-size rectangle at p1 is a single point, so after ExtendTo the bounds are the
			// per-axis min and max of both points. For example, (5,1) and (2,4) give X 2..5 and Y
			// 1..4, whichever order the points come in.
			var rectangle = FromCenterAndSize(p1, 0, 0);
			rectangle.ExtendTo(p2);
			return rectangle;
		}

		/// <summary>
		/// Gets the rectangle whose leftTop corner is at the specified location and that has the specified size.
		/// </summary>
		public static Rectangle FromLeftTopAndSize(IXYPosition leftTop, XYSize size)
			=> new Rectangle(leftTop.X, leftTop.Y - size.Height, leftTop.X + size.Width, leftTop.Y);

		/// <summary>
		/// Gets the rectangle whose rightTop corner is at the specified location and that has the specified size.
		/// </summary>
		public static Rectangle FromRightTopAndSize(IXYPosition rightTop, XYSize size)
			=> new Rectangle(rightTop.X - size.Width, rightTop.Y - size.Height, rightTop.X, rightTop.Y);

		/// <summary>
		/// Gets the rectangle whose leftBottom corner is at the specified location and that has the specified size.
		/// </summary>
		public static Rectangle FromLeftBottomAndSize(IXYPosition leftBottom, XYSize size)
			=> new Rectangle(leftBottom.X, leftBottom.Y, leftBottom.X + size.Width, leftBottom.Y + size.Height);

		/// <summary>
		/// Gets the rectangle whose rightBottom corner is at the specified location and that has the specified size.
		/// </summary>
		public static Rectangle FromRightBottomAndSize(IXYPosition rightBottom, XYSize size)
			=> new Rectangle(rightBottom.X - size.Width, rightBottom.Y, rightBottom.X, rightBottom.Y + size.Height);

		/// <summary>
		/// Gets the rectangle whose center is at the specified location and that has the specified size.
		/// </summary>
		public static Rectangle FromCenterAndSize(IXYPosition center, double width, double height)
			=> new Rectangle(center.X - 0.5 * width, center.Y - 0.5 * height, center.X + 0.5 * width, center.Y + 0.5 * height);

		/// <summary>
		/// Gets the rectangle whose center is at the specified location and that has the specified size.
		/// </summary>
		public static Rectangle FromCenterAndSize(IXYPosition center, XYSize size)
			=> FromCenterAndSize(center, size.Width, size.Height);

		/// <summary>
		/// Gets whether the position lies inside the rectangle or its edges.
		/// </summary>
		public bool Contains(IXYPosition pos)
			=> XMin <= pos.X && pos.X <= XMax && YMin <= pos.Y && pos.Y <= YMax;

		/// <summary>
		/// Gets the closest point on this rectangle to the given point.
		/// </summary>
		public IXYPosition Project(IXYPosition pos)
			=> XYPosition.Create(Math.Max(XMin, Math.Min(pos.X, XMax)), Math.Max(YMin, Math.Min(pos.Y, YMax)));

		/// <summary>
		/// Gets the point where a line segment from a known position that are pointed towards a given direction would intersect this rectangle.
		/// If the known position is inside the rectangle, that position is returned.
		/// If the line segment would miss the rectangle, null is returned.
		/// </summary>
		/// <param name="pos">The known position.</param>
		/// <param name="xDirection">The component along X axis of the direction towards the rectangle.</param>
		/// <param name="yDirection">The component along Y axis of the direction towards the rectangle.</param>
		/// <returns>The position on the rectangle that the line segment hits first.</returns>
		public IXYPosition ProjectOnLineOrNull(IXYPosition pos, double xDirection, double yDirection)
		{
			// Points inside or on the border are their own hit, so the search below only runs for
			// points outside.
			if (Contains(pos)) return pos;
			// Each lambda is the multiple of the direction vector at which the line meets one side
			// line. A zero direction component gives ±infinity, or NaN when the point already lies
			// on that side line.
			var lambdaXMin = (XMin - pos.X) / xDirection;
			var lambdaXMax = (XMax - pos.X) / xDirection;
			var lambdaYMin = (YMin - pos.Y) / yDirection;
			var lambdaYMax = (YMax - pos.Y) / yDirection;
			// A non-finite lambda means the line is parallel to that side, and a negative lambda
			// lies behind the start, so either is set to +infinity to drop out of the Min below.
			if (!VectorMath.IsFinite(lambdaXMin) || lambdaXMin < 0) lambdaXMin = double.PositiveInfinity;
			if (!VectorMath.IsFinite(lambdaXMax) || lambdaXMax < 0) lambdaXMax = double.PositiveInfinity;
			if (!VectorMath.IsFinite(lambdaYMin) || lambdaYMin < 0) lambdaYMin = double.PositiveInfinity;
			if (!VectorMath.IsFinite(lambdaYMax) || lambdaYMax < 0) lambdaYMax = double.PositiveInfinity;
			// The other coordinate at each crossing decides whether the crossing lies on the real
			// edge or on the side line's extension.
			var resultYForXMin = pos.Y + lambdaXMin * yDirection;
			var resultYForXMax = pos.Y + lambdaXMax * yDirection;
			var resultXForYMin = pos.X + lambdaYMin * xDirection;
			var resultXForYMax = pos.X + lambdaYMax * xDirection;
			// Crossings outside the edge's extent are discarded. The negated comparison also
			// discards NaN, which comes from infinity times a zero direction component.
			if (!(YMin <= resultYForXMin && resultYForXMin <= YMax)) lambdaXMin = double.PositiveInfinity;
			if (!(YMin <= resultYForXMax && resultYForXMax <= YMax)) lambdaXMax = double.PositiveInfinity;
			if (!(XMin <= resultXForYMin && resultXForYMin <= XMax)) lambdaYMin = double.PositiveInfinity;
			if (!(XMin <= resultXForYMax && resultXForYMax <= XMax)) lambdaYMax = double.PositiveInfinity;
			// The smallest remaining lambda is chosen. Example: for rectangle 0..10 by 0..10, pos
			// (-5,5) and direction (1,0), the X lambdas are 5 and 15 and both Y lambdas are
			// infinite, so the result is (0,5).
			double minimumLambda = new[] { lambdaXMin, lambdaXMax, lambdaYMin, lambdaYMax }.Min();
			if (VectorMath.IsFinite(minimumLambda))
			{
				return XYPosition.Create(pos.X + minimumLambda * xDirection, pos.Y + minimumLambda * yDirection);
			}
			// All four lambdas stay +infinity when no crossing lands on an edge. For example, pos
			// (-5,20) with direction (1,0) passes above the 0..10 square.
			return null;
		}

		/// <summary>
		/// Gets the signed distance from the border of this rectangle to the specified point.
		/// If the point is outside of the rectangle, the XY-distance is given as a positive value.
		/// If the point is inside of the rectangle, the distance is given to the closest edge as a negative value.
		/// If the point is inside on one or two edges of the rectangle but outside both the edges (unbounded rectangle),
		/// the distance is given as negative infinity (or zero if the position is right on one of those two edges).
		/// This is ignores aspect ratio, so the distance actually has no real meaning, except that it resembles the distance along X or Y axis to the closes edge.
		/// </summary>
		public double SignedDistance(IXYPosition pos)
		{
			// Each term is positive when the point lies beyond that side and negative when it lies
			// inside it. The maximum is therefore the largest overshoot outside, or, for a point
			// inside, the gap to the nearest side as a negative number. For the square 0..10 this
			// gives -3 for (3,5) and 2 for (12,5).
			var distanceX1 = XMin - pos.X;
			var distanceX2 = pos.X - XMax;
			var distanceY1 = YMin - pos.Y;
			var distanceY2 = pos.Y - YMax;
			return Math.Max(Math.Max(distanceX1, distanceX2), Math.Max(distanceY1, distanceY2));
		}

		/// <summary>
		/// Updates the rectangle so that it covers an additional position,
		/// using currently defined values of the bounds as a starting point.
		/// </summary>
		public void ExtendTo(IXYPosition pos)
		{
			// Extending Empty by a point yields exactly that point as a zero-size rectangle,
			// because the point replaces Empty's infinities. Infinite bounds are never narrowed.
			XMin = Math.Min(XMin, pos.X);
			YMin = Math.Min(YMin, pos.Y);
			XMax = Math.Max(XMax, pos.X);
			YMax = Math.Max(YMax, pos.Y);
		}

		/// <summary>
		/// Extends the bounds of the rectangle.
		/// The rectangle will become radius units larger in every possible direction.
		/// Can be used with negative deltas to make the rectangle smaller.
		/// </summary>
		public void ExpandBy(double radius) => ExpandBy(radius, radius);

		/// <summary>
		/// Extends the size of the rectangle.
		/// The rectangle will become radiusX units larger on the left and right sides and radiusY units larger on the top and bottom sides.
		/// Can be used with negative deltas to make the rectangle smaller.
		/// </summary>
		public void ExpandBy(double radiusX, double radiusY)
		{
			// Infinities absorb finite radii, so Empty stays empty. A negative radius larger than
			// half the width or height crosses the bounds; for example, X 0..4 with radius -3
			// becomes XMin 3 and XMax 1, which IsEmpty reports as empty.
			XMin -= radiusX;
			XMax += radiusX;
			YMin -= radiusY;
			YMax += radiusY;
		}

		/// <summary>
		/// Gets a rectangle that is otherwise the same as this rectangle but has its bounds extended.
		/// </summary>
		public Rectangle ExpandedBy(double radius) => ExpandedBy(radius, radius);

		/// <summary>
		/// Gets a rectangle that is otherwise the same as this rectangle but has its size extended.
		/// </summary>
		public Rectangle ExpandedBy(double radiusX, double radiusY)
		{
			// The struct is copied into a local and the copy is changed, so this rectangle stays
			// as it was.
			var result = this;
			result.ExpandBy(radiusX, radiusY);
			return result;
		}

		/// <summary>
		/// Gets a rectangle where the dimensions are scaled according to a ratio given in two sizes.
		/// </summary>
		public Rectangle Scaled(in XYSize oldSize, in XYSize newSize)
		{
			// A ratio falls back to 1 when the old dimension is zero, negative or NaN, so there is
			// no division by zero. The bounds are multiplied directly, which scales about the
			// origin: with old width 100 and new width 200, X bounds 10..20 become 20..40.
			double ratioX = oldSize.Width > 0 ? newSize.Width / oldSize.Width : 1;
			double ratioY = oldSize.Height > 0 ? newSize.Height / oldSize.Height : 1;
			if (IsEmpty) return Empty;
			// FromPoints sorts the scaled corners, so a negative ratio still produces ordered
			// bounds.
			return FromPoints(
				XYPosition.Create(XMin * ratioX, YMin * ratioY),
				XYPosition.Create(XMax * ratioX, YMax * ratioY));
		}

		/// <summary>
		/// Rounds the bounds of the rectangle to the nearest integer.
		/// </summary>
		public void Round()
		{
			// Math.Round with no midpoint mode rounds halves to the nearest even integer, so 2.5
			// becomes 2 and 3.5 becomes 4. Infinite bounds stay infinite.
			XMin = Math.Round(XMin);
			XMax = Math.Round(XMax);
			YMin = Math.Round(YMin);
			YMax = Math.Round(YMax);
		}

		/// <summary>
		/// Gets a rectangle that is otherwise like this one but whow where the bounds have been rounded to the nearest integer.
		/// </summary>
		public Rectangle Rounded()
		{
			// The copy is rounded, so this rectangle stays as it was.
			var result = this;
			result.Round();
			return result;
		}

		/// <summary>
		/// Gets the smallest rectangle that covers two rectangles, including non-unit rectangles.
		/// </summary>
		public static Rectangle UnionHull(in Rectangle rectangle1, in Rectangle rectangle2)
		{
			// Per-axis min and max are taken without checking for emptiness. Since Empty's bounds
			// lose every comparison, UnionHull(Empty, r) returns r. This is why the params
			// overload seeds Aggregate with Empty, and why it returns Empty when given no
			// rectangles.
			var xMin = Math.Min(rectangle1.XMin, rectangle2.XMin);
			var xMax = Math.Max(rectangle1.XMax, rectangle2.XMax);
			var yMin = Math.Min(rectangle1.YMin, rectangle2.YMin);
			var yMax = Math.Max(rectangle1.YMax, rectangle2.YMax);
			return new Rectangle(xMin, yMin, xMax, yMax);
		}

		/// <summary>
		/// Gets the smallest rectangle that covers multiple rectangles, including non-unit rectangles.
		/// </summary>
		public static Rectangle UnionHull(params Rectangle[] rectangles)
			=> rectangles.Aggregate(Empty, (b1, b2) => UnionHull(b1, b2));

		/// <summary>
		/// Rotates the box about a specified point.
		/// </summary>
		/// <param name="about">The center of rotation.</param>
		/// <param name="angle">The angle of rotation in degrees.</param>
		public void Rotate(IXYPosition about, double angle)
		{
			// The angle in degrees is converted to radians for Math.Cos and Math.Sin.
			var cosine = Math.Cos(angle * Math.PI / 180.0);
			var sine = Math.Sin(angle * Math.PI / 180.0);
			// Each corner is shifted so that about becomes the origin, turned with the standard
			// rotation matrix (counterclockwise for positive angles when Y points up), and shifted
			// back. The corner array is filled at once from the current bounds. Only the rotation
			// waits for Select, and it reads just about, cosine and sine.
			var extraPointsMaybe =
				new IXYPosition[]
					{
						XYPosition.Create(XMin - about.X, YMin - about.Y),
						XYPosition.Create(XMin - about.X, YMax - about.Y),
						XYPosition.Create(XMax - about.X, YMin - about.Y),
						XYPosition.Create(XMax - about.X, YMax - about.Y)
					}
					.Select(p => XYPosition.Create(about.X + p.X * cosine - p.Y * sine, about.Y + p.X * sine + p.Y * cosine));
			// The reset must come before the loop so that ExtendTo rebuilds the bounds from the
			// rotated corners alone. The result is their axis-aligned bounding box, which covers
			// more area at angles that are not multiples of 90 degrees. For example, the square
			// 0..2 rotated 45 degrees about (1,1) becomes about -0.414..2.414 on both axes.
			this = Empty;
			foreach (var pos in extraPointsMaybe)
			{
				ExtendTo(pos);
			}
		}

		/// <summary>
		/// Gets a string representation of this box.
		/// </summary>
		public override string ToString() => $"{{ {XMin} {YMin} {XMax} {YMax} }}";

		/// <summary>
		/// Gets a hash code value for this box.
		/// </summary>
		public override int GetHashCode()
			=> (((unchecked(329707362 * -1521134295) + XMin.GetHashCode()) * -1521134295 + XMax.GetHashCode()) * -1521134295 + YMin.GetHashCode())
				* -1521134295 + YMax.GetHashCode();

		/// <summary>
		/// Gets whether this object and the other object refer to the same values.
		/// </summary>
		public override bool Equals(object obj)
			=> obj is Rectangle box1 ? Equals(box1) : false;

		/// <summary>
		/// Gets whether two boxes are exactly equal.
		/// </summary>
		public static bool operator ==(in Rectangle left, in Rectangle right)
			=> left.XMin.Equals(right.XMin) && left.XMax.Equals(right.XMax) && left.YMin.Equals(right.YMin) && left.YMax.Equals(right.YMax);
	}
}
