/*
 * Holds an axis-aligned rectangle as four mutable doubles in a system whose Y axis points up, so
 * top means YMax. The factories go through the private four-value constructor or
 * FromCenterAndSize, and the in-place operations write the fields directly. ExpandedBy and Rounded
 * copy the struct and run the in-place method on the copy. Empty stores reversed infinite bounds,
 * so growth built on Min/Max, as in ExtendTo and UnionHull, starts from nothing. FromPoints and
 * Rotate rely on this: they start from a point or from Empty and extend.
 */
using System;
using System.Linq;
using static System.Math;

#nullable disable

namespace Dravarix.Base.Geometry;

public partial struct Rectangle : IEquatable<Rectangle>
{
    /// <summary>
    /// Mins at +infinity and maxes at -infinity make this the identity for ExtendTo and UnionHull,
    /// because the first Min/Max against it just takes the other value.
    /// </summary>
    public readonly static Rectangle Empty = new Rectangle(double.PositiveInfinity, double.PositiveInfinity, double.NegativeInfinity, double.NegativeInfinity);
    public readonly static Rectangle WholeSpace = new Rectangle(double.NegativeInfinity, double.NegativeInfinity, double.PositiveInfinity, double.PositiveInfinity);

    /// <summary>
    /// The fields are public and the struct is mutable, so in-place methods change the variable
    /// they are called on. Called on a readonly field such as Empty, they act on a hidden copy and
    /// the field stays unchanged.
    /// </summary>
    public double XMin;
    public double XMax;
    public double YMin;
    public double YMax;

    /// <summary>
    /// Written as a negation, so NaN coordinates also count as empty. A zero-width rectangle is not
    /// empty, but HasArea is false for it.
    /// </summary>
    public bool IsEmpty => !(XMin <= XMax && YMin <= YMax);

    /// <summary>
    /// Each coordinate must lie within 0.0001 of zero, unlike the exact comparison in ==.
    /// </summary>
    public bool IsZero => Abs(XMin) < 0.0001 && Abs(XMax) < 0.0001 && Abs(YMin) < 0.0001 && Abs(YMax) < 0.0001;

    public bool HasArea => XMin < XMax && YMin < YMax;

    /// <summary>
    /// Empty passes this test because its width is -infinity. WholeSpace and NaN extents fail it.
    /// </summary>
    public bool IsBounded => Width < double.PositiveInfinity && Height < double.PositiveInfinity;

    public IXYPosition LeftTop => XYPositionExtensions.Create(XMin, YMax);
    public IXYPosition CenterTop => XYPositionExtensions.Create(0.5 * (XMin + XMax), YMax);
    public IXYPosition RightTop => XYPositionExtensions.Create(XMax, YMax);

    public IXYPosition LeftCenter => XYPositionExtensions.Create(XMin, 0.5 * (YMin + YMax));
    /// <summary>
    /// Halving each term before adding keeps the result finite for coordinates near
    /// double.MaxValue, where XMin + XMax would overflow.
    /// </summary>
    public IXYPosition Center => XYPositionExtensions.Create(0.5 * XMin + 0.5 * XMax, 0.5 * YMin + 0.5 * YMax);
    public IXYPosition RightCenter => XYPositionExtensions.Create(XMax, 0.5 * (YMin + YMax));

    public IXYPosition LeftBottom => XYPositionExtensions.Create(XMin, YMin);
    public IXYPosition CenterBottom => XYPositionExtensions.Create(0.5 * (XMin + XMax), YMin);
    public IXYPosition RightBottom => XYPositionExtensions.Create(XMax, YMin);

    public double Top => YMax;
    public double Bottom => YMin;
    public double Right => XMax;
    public double Left => XMin;

    public XYSize Size => new XYSize(Width, Height);
    public double Width => XMax - XMin;
    public double Height => YMax - YMin;

    /// <summary>
    /// The argument order is xMin, yMin, xMax, yMax, not the field order. Nothing is reordered, so
    /// swapped bounds give an empty rectangle.
    /// </summary>
    private Rectangle(double xMin, double yMin, double xMax, double yMax)
    {
        XMin = xMin;
        YMin = yMin;
        XMax = xMax;
        YMax = yMax;
    }

    /// <summary>
    /// constructs rectangle aligned with x-y-axes spanning the argument positions 
    /// </summary>
    public static Rectangle FromPoints(IXYPosition p1, IXYPosition p2)
    {
        // Starting from a zero-size rectangle at p1 and extending to p2 orders the bounds, so the
        // points may be any opposite corners in either order.
        var result = FromCenterAndSize(p1, 0, 0);
        result.ExtendTo(p2);
        return result;
    }

    /// <summary>
    /// constructs rectangle with left/top corner at the given point
    /// </summary>
    public static Rectangle FromLeftTopAndSize(IXYPosition leftTop, XYSize size)
    {
        // Example: leftTop (2, 10) and size 4 by 3 give X 2..6 and Y 7..10. A negative size is not
        // reordered and yields an empty rectangle.
        return new Rectangle(leftTop.X, leftTop.Y - size.Height, leftTop.X + size.Width, leftTop.Y);
    }

    /// <summary>
    /// constructs rectangle with right/top corner at the given point
    /// </summary>
    public static Rectangle FromRightTopAndSize(IXYPosition rightTop, XYSize size)
    {
        return new Rectangle(rightTop.X - size.Width, rightTop.Y - size.Height, rightTop.X, rightTop.Y);
    }

    /// <summary>
    /// constructs rectangle with left/bottom corner at the given point
    /// </summary>
    public static Rectangle FromLeftBottomAndSize(IXYPosition leftBottom, XYSize size)
    {
        return new Rectangle(leftBottom.X, leftBottom.Y, leftBottom.X + size.Width, leftBottom.Y + size.Height);
    }

    /// <summary>
    /// constructs rectangle with right/bottom corner at the given point
    /// </summary>
    public static Rectangle FromRightBottomAndSize(IXYPosition rightBottom, XYSize size)
    {
        return new Rectangle(rightBottom.X - size.Width, rightBottom.Y, rightBottom.X, rightBottom.Y + size.Height);
    }

    /// <summary>
    /// constructs rectangle with center at the given point
    /// </summary>
    public static Rectangle FromCenterAndSize(IXYPosition center, double width, double height)
    {
        // Example: centre (1, 1), width 4 and height 2 give X -1..3 and Y 0..2.
        return new Rectangle(center.X - 0.5 * width, center.Y - 0.5 * height,
            center.X + 0.5 * width, center.Y + 0.5 * height);
    }

    /// <summary>
    /// constructs rectangle with center at the given point
    /// </summary>
    public static Rectangle FromCenterAndSize(IXYPosition center, XYSize size)
    {
        return FromCenterAndSize(center, size.Width, size.Height);
    }

    /// <summary>
    /// checks if the point lies within the spanned area
    /// </summary>
    public bool Contains(IXYPosition pos)
    {
        // Edges count as inside. A NaN coordinate, or an empty rectangle, contains nothing.
        return XMin <= pos.X && pos.X <= XMax && YMin <= pos.Y && pos.Y <= YMax;
    }

    /// <summary>
    /// returns the point on the margin with minimal distance to the given one
    /// </summary>
    public IXYPosition Project(IXYPosition pos)
    {
        // Each coordinate is clamped separately, so an inside point keeps its coordinates.
        // Example: for X 0..4 and Y 0..2, the point (6, 1) gives (4, 1) and (-1, 5) gives (0, 2).
        return XYPositionExtensions.Create(Max(XMin, Min(pos.X, XMax)), Max(YMin, Min(pos.Y, YMax)));
    }

    /// <summary>
    /// returns:
    /// including fringes
    ///  * pos if it is contained
    ///  * otherwise (assumes not contained) the cut of the line through pos with the given direction and this rectangle's margin  
    /// </summary>
    public IXYPosition ProjectOnLineOrNull(IXYPosition pos, double xDirection, double yDirection)
    {
        if (Contains(pos)) return pos;

        // The line is pos + lambda * direction, and each value is the lambda where the line meets
        // one edge's line. A zero direction component yields infinity or NaN, which the next block
        // turns into +infinity, meaning no crossing.
        var xMIn = (XMin - pos.X) / xDirection;
        var xMAx = (XMax - pos.X) / xDirection;
        var yMIn = (YMin - pos.Y) / yDirection;
        var yMAx = (YMax - pos.Y) / yDirection;

        if (!VectorMath.IsFinite(xMIn)) xMIn = double.PositiveInfinity;
        if (!VectorMath.IsFinite(xMAx)) xMAx = double.PositiveInfinity;
        if (!VectorMath.IsFinite(yMIn)) yMIn = double.PositiveInfinity;
        if (!VectorMath.IsFinite(yMAx)) yMAx = double.PositiveInfinity;

        // This is the other axis's coordinate at each crossing. An infinite lambda times a zero
        // component gives NaN, which fails the range test below.
        var yxMin = pos.Y + xMIn * yDirection;
        var yxMax = pos.Y + xMAx * yDirection;
        var xyMin = pos.X + yMIn * xDirection;
        var xyMax = pos.X + yMAx * xDirection;

        // A crossing counts only within the edge's span, ends included, so corners qualify.
        if (!(YMin <= yxMin && yxMin <= YMax)) xMIn = double.PositiveInfinity;
        if (!(YMin <= yxMax && yxMax <= YMax)) xMAx = double.PositiveInfinity;
        if (!(XMin <= xyMin && xyMin <= XMax)) yMIn = double.PositiveInfinity;
        if (!(XMin <= xyMax && xyMax <= XMax)) yMAx = double.PositiveInfinity;

        // The smallest signed lambda wins, which is the crossing furthest along the negative
        // direction. Example: X 0..4, Y 0..2, pos (-2, 1) and direction (1, 0) keep lambdas 2 and
        // 6, so 2 gives (0, 1).
        var lambda = new double[] { xMIn, xMAx, yMIn, yMAx }.Min();

        if (VectorMath.IsFinite(lambda))
        {
            return XYPositionExtensions.Create(pos.X + lambda * xDirection, pos.Y + lambda * yDirection);
        }

        // Reached when the line misses the rectangle or both direction components are zero.
        return null;
    }

    /// <summary>
    /// returns the minimal distance to any point that is contained
    /// </summary>
    public double SignedDistance(IXYPosition pos)
    {
        var dMin = XMin - pos.X;
        var dMax = pos.X - XMax;
        var dNeg = YMin - pos.Y;
        var dPos = pos.Y - YMax;
        // The largest signed side gap is positive outside and, inside, minus the distance to the
        // nearest edge. Near a corner it is the larger axis gap, not the Euclidean distance.
        // Example: for X 0..4 and Y 0..2, (6, 5) gives 3 and (1, 1) gives -1.
        return Max(Max(dMin, dMax), Max(dNeg, dPos));
    }

    /// <summary>
    /// extends this rectangle in-place by the given point
    /// </summary>
    public void ExtendTo(IXYPosition pos)
    {
        // On Empty, the first call collapses the rectangle to the point, because Min(+infinity, x)
        // is x.
        XMin = Min(XMin, pos.X);
        YMin = Min(YMin, pos.Y);
        XMax = Max(XMax, pos.X);
        YMax = Max(YMax, pos.Y);
    }

    /// <summary>
    /// expands margins radially (after direction) in place, may lead to empty rect 
    /// </summary>
    public void ExpandBy(double radius)
    {
        ExpandBy(radius, radius);
    }

    /// <summary>
    /// expands margins horizonally/vertically by the given amounts in place, may lead to empty rect 
    /// </summary>
    public void ExpandBy(double radiusX, double radiusY)
    {
        // A negative radius shrinks the rectangle. Example: width 2 with radiusX -1.5 becomes
        // width -1, and IsEmpty turns true.
        XMin -= radiusX;
        XMax += radiusX;
        YMin -= radiusY;
        YMax += radiusY;
    }

    /// <summary>
    /// expands margins radially (after direction), may lead to empty rect 
    /// </summary>
    public Rectangle ExpandedBy(double radius)
    {
        return ExpandedBy(radius, radius);
    }

    /// <summary>
    /// expands margins horizonally/vertically by the given amounts, may lead to empty rect 
    /// </summary>
    public Rectangle ExpandedBy(double radiusX, double radiusY)
    {
        // Copying the struct first leaves this rectangle unchanged.
        var result = this;
        result.ExpandBy(radiusX, radiusY);
        return result;
    }

    /// <summary>
    /// scales the margins between the sizes' system, may lead to empty rect if one of the sides is zero (or too small?)
    /// </summary>
    public Rectangle Scaled(in XYSize oldSize, in XYSize newSize)
    {
        // Coordinates are multiplied about the origin, not the centre, and a non-positive old side
        // leaves that axis unscaled. Example: X 1..3 with old width 2 and new width 4 gives X
        // 2..6.
        var ratio1 = oldSize.Width > 0 ? newSize.Width / oldSize.Width : 1;
        var ratio2 = oldSize.Height > 0 ? newSize.Height / oldSize.Height : 1;
        if (IsEmpty) return Empty;
        // FromPoints reorders the scaled corners, so a negative ratio still gives ordered bounds.
        return FromPoints(XYPositionExtensions.Create(XMin * ratio1, YMin * ratio2), XYPositionExtensions.Create(XMax * ratio1, YMax * ratio2));
    }

    /// <summary>
    /// rounds all margins in place
    /// </summary>
    public void Round()
    {
        // Math must be named, because an unqualified Round resolves to this type's argumentless
        // Round. Halves round to even: 2.5 gives 2, 3.5 gives 4.
        XMin = Math.Round(XMin);
        XMax = Math.Round(XMax);
        YMin = Math.Round(YMin);
        YMax = Math.Round(YMax);
    }

    /// <summary>
    /// returns a rectangle with rounded margins
    /// </summary>
    public Rectangle Rounded()
    {
        var result = this;
        result.Round();
        return result;
    }

    /// <summary>
    /// returns the smallest rectangle containing both arguments
    /// </summary>
    public static Rectangle UnionHull(in Rectangle rectangle1, in Rectangle rectangle2)
    {
        // An Empty argument leaves the other rectangle unchanged.
        var xMin = Min(rectangle1.XMin, rectangle2.XMin);
        var xMax = Max(rectangle1.XMax, rectangle2.XMax);
        var yMin = Min(rectangle1.YMin, rectangle2.YMin);
        var yMax = Max(rectangle1.YMax, rectangle2.YMax);
        return new Rectangle(xMin, yMin, xMax, yMax);
    }

    /// <summary>
    /// returns the smallest rectangle containing all arguments
    /// </summary>
    public static Rectangle UnionHull(params Rectangle[] rectangles)
    {
        // Folding from Empty means an empty argument list returns Empty. A null array makes
        // Aggregate throw ArgumentNullException.
        return rectangles.Aggregate(Empty, (b1, b2) => UnionHull(b1, b2));
    }

    /// <summary>
    /// rotates the entire rectangle around the given point (must not be within the rect) in place,
    /// leads to a (likely) larger aligned rectangle (e.g. 45deg)
    /// </summary>
    public void Rotate(IXYPosition about, double angle)
    {
        // The angle is in degrees, and the rotation below turns counter-clockwise with Y pointing
        // up.
        var cos = Cos(angle * PI / 180);
        var sin = Sin(angle * PI / 180);

        // Corner offsets are read eagerly into the array. The lazy Select uses only those offsets,
        // about, cos and sin, so resetting this before enumerating loses nothing.
        var points = new[]
        {
            XYPositionExtensions.Create(XMin - about.X, YMin - about.Y),
            XYPositionExtensions.Create(XMin - about.X, YMax - about.Y),
            XYPositionExtensions.Create(XMax - about.X, YMin - about.Y),
            XYPositionExtensions.Create(XMax - about.X, YMax - about.Y),
        }.Select(p => XYPositionExtensions.Create(about.X + p.X * cos - p.Y * sin, about.Y + p.X * sin + p.Y * cos));

        // The reset lets ExtendTo rebuild the box from the rotated corners alone. Example: square
        // 0..2 by 0..2 turned 45 degrees about (1, 1) becomes about -0.41..2.41 on both axes.
        this = Empty;
        foreach (var point in points)
        {
            ExtendTo(point);
        }
    }

    public override string ToString()
    {
        // The order matches the private constructor, and numbers use the current culture's format.
        return "{ " + XMin + " " + YMin + " " + XMax + " " + YMax + " }";
    }

    public override int GetHashCode()
    {
        var hashCode = 329707362;
        hashCode = (hashCode * -1521134295) + XMin.GetHashCode();
        hashCode = (hashCode * -1521134295) + XMax.GetHashCode();
        hashCode = (hashCode * -1521134295) + YMin.GetHashCode();
        hashCode = (hashCode * -1521134295) + YMax.GetHashCode();
        return hashCode;
    }

    public override bool Equals(object obj)
    {
        // Null and non-Rectangle arguments give false. A boxed rectangle goes to the typed
        // comparison.
        if (obj is Rectangle other) return Equals(other);
        return false;
    }

    public static bool operator ==(in Rectangle left, in Rectangle right)
    {
        // double.Equals is exact and treats NaN as equal to NaN, unlike the double == operator. No
        // tolerance like IsZero's is applied.
        return left.XMin.Equals(right.XMin) &&
               left.XMax.Equals(right.XMax) &&
               left.YMin.Equals(right.YMin) &&
               left.YMax.Equals(right.YMax);
    }
}
