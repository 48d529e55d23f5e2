/*
 * Models a trapezoid in local 2D coordinates. Its base runs from (0,0) to (BaseLength,0), and its
 * top sits at Height, shifted right by TopLeftOffset. Contains interpolates the left edge and the
 * width linearly with height. GetNearestOffsetTo returns the point itself if it is inside, and
 * otherwise clamps it onto the shape using a vertical band or the left or right side.
 */
using System;
using System.Linq;

namespace Dravarix.Core.Geometry
{
    internal struct Trapezoid
    {
        public readonly double BaseLength;
        public readonly double TopLength;
        public readonly double Height;
        public readonly double TopLeftOffset;

        public IXYPosition BottomLeft => XYPosition.Create(0, 0);
        public IXYPosition BottomRight => XYPosition.Create(BaseLength, 0);
        public IXYPosition TopLeft => XYPosition.Create(TopLeftOffset, Height);
        public IXYPosition TopRight => XYPosition.Create(TopLeftOffset + TopLength, Height);
        public IXYPosition Center => XYPosition.Create(0.5 * 0.5 * BaseLength + 0.5 * (TopLeftOffset + 0.5 * TopLength), 0.5 * Height);
        /// <summary>
        /// Spans from the leftmost to the rightmost corner; for example, base 4, top 6 and offset
        /// -1 give max(4,5) - (-1) = 6.
        /// </summary>
        public double BoundingRectangleWidth
        {
            get
            {
                double minX = Math.Min(0, TopLeftOffset);
                return Math.Max(BaseLength, TopLeftOffset + TopLength) - minX;
            }
        }

        //Rectangle
        public Trapezoid(double xlength, double height) : this(xlength, xlength, height, 0)
        {
        }

        public Trapezoid(double baseLength, double topLength, double height, double topLeftOffset)
        {
            BaseLength = baseLength;
            TopLength = topLength;
            Height = height;
            TopLeftOffset = topLeftOffset;
        }

        public bool Contains(double x, double y)
        {
            if (y < 0 || y > Height)
                return false;

            //y poses as height from 0 up, normalize
            double normalizedHeight = y / Height;

            //X offset
            double xOffset = TopLeftOffset * normalizedHeight;

            //X length
            double xLength = TopLength * normalizedHeight + BaseLength * (1 - normalizedHeight);

            // For base 10, top 6, height 4 and offset 2 at y = 2, xOffset is 1 and xLength is 8,
            // so x from 1 to 9 is inside.
            return xOffset <= x && x <= xOffset + xLength;
        }

        public bool Contains(IXYPosition point)
        {
            if (point == null)
                throw new ArgumentNullException(nameof(point));

            return Contains(point.X, point.Y);
        }

        public IXYPosition GetNearestOffsetTo(IXYPosition offset)
        {
            if (offset == null)
                throw new ArgumentNullException(nameof(offset));

            return GetNearestOffsetTo(offset.X, offset.Y);
        }

        public IXYPosition GetNearestOffsetTo(double x, double y)
        {
            if (this.Contains(x, y))
            {
                return XYPosition.Create(x, y);
            }
            else
            {
                //Minimum distance from trapezoid to point is on the orthogonal line of a side

                double maxTopXOffset = Math.Max(0, TopLeftOffset);
                // This is the x range where both the base and the top are present; inside it, the
                // nearest point lies straight above or below.
                double minTopXOffset = Math.Min(BaseLength, TopLength + TopLeftOffset);
                double minHeight = Math.Min(0, Height);
                double maxHeight = Math.Max(0, Height);

                if ((x >= maxTopXOffset && x <= minTopXOffset)
                    || (y < 0 && x >= 0 && x <= BaseLength)
                    || (y > Height && x >= TopLeftOffset && x <= TopLeftOffset + TopLength))
                {
                    //Above or below bounding box

                    //Constrained y
                    y = Math.Max(minHeight, Math.Min(y, maxHeight));

                    // For the trapezoid above, (5,7) is clamped to (5,4).
                    return XYPosition.Create(x, y);
                }
                else
                {
                    //Get side slope
                    //Get orthogonal slope

                    double slope, yOffset;
                    if (x < maxTopXOffset)
                    {
                        //Left outside, use left side
                        slope = Height / TopLeftOffset;
                        yOffset = 0;
                    }
                    else
                    {
                        //Right outside, use right side
                        slope = Height / (TopLength + TopLeftOffset - BaseLength);
                        // The right side runs through (BaseLength,0) and the top right corner, and
                        // yOffset is its y-intercept. With base 10, top 6, height 4 and offset 2,
                        // the slope is -2 and yOffset is 20.
                        yOffset = -BaseLength * slope;
                    }

                    // A vertical side gives an infinite or NaN slope. This happens on the left
                    // when TopLeftOffset is 0, and on the right when the top right corner sits
                    // above BaseLength. In that case the point is clamped into the rectangle from
                    // 0 to BaseLength and 0 to Height.
                    if (double.IsInfinity(slope) || double.IsNaN(slope))
                    {
                        x = Math.Max(0, Math.Min(x, BaseLength));
                        y = Math.Max(0, Math.Min(y, Height));

                        return XYPosition.Create(x, y);
                    }

                    double denominator = slope * slope + 1;
                    // Orthogonal projection onto y = slope·x + yOffset. For (12,2) against the
                    // right side above, this gives xOnSide = (12 + 36) / 5 = 9.6 and yOnSide =
                    // 0.8.
                    double xOnSide = (x + slope * (y - yOffset)) / denominator;
                    double yOnSide = slope * xOnSide + yOffset;

                    // A projection beyond either end of the side snaps to the corner at that end.
                    if (yOnSide < 0)
                        return x < maxTopXOffset ? this.BottomLeft : this.BottomRight;

                    if (yOnSide > this.Height)
                        return x < maxTopXOffset ? this.TopLeft : this.TopRight;

                    //Intersection is inside

                    return XYPosition.Create(xOnSide, yOnSide);
                }
            }
        }

        public override string ToString()
        {
            return $"{{ BaseLength = {BaseLength}, TopLength = {TopLength}, Height = {Height}, TopLeftOffset = {TopLeftOffset} }}";
        }
    }
}
