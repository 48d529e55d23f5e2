using System;

namespace Dravarix.Base.Geometry
{
    /// <summary>
    /// The Trapezoid wave is closed on the lines through the bottom and top edges,
    /// but open to the left and right, with the other lines as boundaries.
    ///
    /// <code>
    /// B  __________________ B    T   B---.
    /// h /________________ / h    o  /-----\
    /// e|__________________|e   pA /-------\
    ///  | c   area of the  | 	     /---------\
    ///  |    highlighted   |    /-----------\
    ///  |    trapezoid     | B /-------------\
    ///   \________________/ / t---------------\
    ///  r Base O length   / 
    /// lt  \____________ /
    /// O    O length T  O	           O offsetAB
    /// </code>
    /// </summary>
    public struct Trapezoid
    {
        public readonly double BaseLength;
        public readonly double TopLength;
        public readonly double Height;
        public readonly double TopLeftOffset;

        /// <summary>
        /// Gets the location of the bottom-left position.
        /// </summary>
        public IXYPosition BottomLeft => XYPositionExtensions.Create(0, 0);

        /// <summary>
        /// Gets the location of the bottom-right position.
        /// </summary>
        public IXYPosition BottomRight => XYPositionExtensions.Create(BaseLength, 0);

        /// <summary>
        /// Gets the location of the top-left position.
        /// </summary>
        public IXYPosition TopLeft => XYPositionExtensions.Create(TopLeftOffset, Height);

        /// <summary>
        /// Gets the location of the top-right position.
        /// </summary>
        public IXYPosition TopRight => XYPositionExtensions.Create(TopLeftOffset + TopLength, Height);

        /// <summary>
        /// Gets the center position of the trapezoid.
        /// </summary>
        public IXYPosition Center
        {
            get
            {
                double offsetBottom = 0.5 * BaseLength;
                double offsetTop = TopLeftOffset + 0.5 * TopLength;
                return XYPositionExtensions.Create(0.5 * offsetBottom + 0.5 * offsetTop, 0.5 * Height);
            }
        }

        /// <summary>
        /// Gets the width of the smallest rectangle that surrounds the trapezoid.
        /// The height of the rectangle is exactly <see cref="Height"/>.
        /// </summary>
        public double BoundingRectangleWidth
        {
            get
            {
                double xmin = Math.Min(0, TopLeftOffset);
                return Math.Max(BaseLength, TopLeftOffset + TopLength) - xmin;
            }
        }

        public Trapezoid(double xlength, double height)
            : this(xlength, xlength, height, 0)
        {
        }

        public Trapezoid(double baseLength, double topLength, double height, double topLeftOffset)
        {
            this.BaseLength = baseLength;
            this.TopLength = topLength;
            this.Height = height;
            this.TopLeftOffset = topLeftOffset;
        }

        public bool Contains(double x, double y)
        {
            if (y < 0 || y > Height)
            {
                return false;
            }

            double xOffsetLeft = TopLeftOffset * y / Height;
            double xOffsetRight = xOffsetLeft + TopLength * y / Height + BaseLength * (1 - y / Height);

            return x >= xOffsetLeft && x <= xOffsetRight;
        }

        public bool Contains(IXYPosition point) => point != null ? Contains(point.X, point.Y) : throw new ArgumentNullException(nameof(point));

        public IXYPosition GetNearestOffsetTo(IXYPosition offset) => offset != null ? GetNearestOffsetTo(offset.X, offset.Y) : throw new ArgumentNullException(nameof(offset));

        public IXYPosition GetNearestOffsetTo(double x, double y)
        {
            if (Contains(x, y))
            {
                // point already inside this.
                return XYPositionExtensions.Create(x, y);
            }

            // if not inside, nearest position will be at boundary
            // get boundaries:
            double minTop = Math.Max(0, TopLeftOffset);
            double maxTop = Math.Min(BaseLength, TopLength + TopLeftOffset);
            double minHeight = Math.Min(0, Height);
            double maxHeight = Math.Max(0, Height);

            if ((x >= minTop && x <= maxTop)
                || (y < 0 && x >= 0 && x <= BaseLength)
                || (y > Height && x >= TopLeftOffset && x <= TopLeftOffset + TopLength))
            {
                // between sides: restrict height between borders, go to offset.X
                y = Math.Max(minHeight, Math.Min(y, maxHeight));
                return XYPositionExtensions.Create(x, y);
            }

            // beyond sides:
            // equation of boundary: f = [rate]x + t
            // => t = -B0 * rate
            double rate, t;
            if (x < minTop)
            {
                // in the triangle bl-tl-B0 => mirror on left boundary line!
                rate = Height / TopLeftOffset;
                t = 0.0;
            }
            else
            {
                // in the triangle br-tr-B0 => mirror on right boundary line!
                rate = Height / (TopLength + TopLeftOffset - BaseLength);
                t = -BaseLength * rate;
            }

            // mirrors are infinities if NaNs => set to corresponding corner
            if (double.IsInfinity(rate) || double.IsNaN(rate))
            {
                x = Math.Max(0, Math.Min(x, BaseLength));
                y = Math.Max(0, Math.Min(y, Height));
                return XYPositionExtensions.Create(x, y);
            }

            // closest point on line of this points:
            // Ax = (x+rate*(y-t)) / (1 + rate²); Ay = rate * Ax + t;
            // => Pi = [Ax, Ay]
            double xn = (x + rate * (y - t)) / (1 + rate * rate);
            double yn = rate * xn + t;

            // closest point on actual trapezoid boundary:
            // if to left/right and outside boundary: could be mirrored on line segments through bl-br or tl-tr
            // => normal from P[xn, yn] to line bl-br has distance roughly -yn
            // => distance from P to line tl-tr has distance roughly (yn - Height)
            bool inBoundaryUpwards = yn >= 0;
            bool inBoundaryDownwards = yn <= Height;
            if (inBoundaryUpwards && inBoundaryDownwards)
            {
                return XYPositionExtensions.Create(xn, yn);
            }

            // outside => get bottom or top
            if (x < minTop)
            {
                return inBoundaryUpwards ? TopLeft : BottomLeft;
            }
            else
            {
                return inBoundaryUpwards ? TopRight : BottomRight;
            }
        }

        public override string ToString() => $"{{ BaseLength = {BaseLength}, TopLength = {TopLength}, Height = {Height}, TopLeftOffset = {TopLeftOffset} }}";
    }
}
