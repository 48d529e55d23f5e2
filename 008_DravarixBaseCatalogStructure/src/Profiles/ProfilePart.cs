/*
 * Represents a profile outline as parts that each report a distance from a point. Every part
 * carries a clipping box that its setters can only narrow. Distance returns double.MaxValue for
 * points outside that box, so a caller taking the minimum over all parts drops far-away parts
 * without computing geometry. The extensions append line parts to a collection and narrow a part's
 * box fluently.
 */
using System;
using System.Collections.Generic;
using Dravarix.Base.Geometry.Geometry2D;

namespace Dravarix.Base.Catalog.Structure.Profiles
{
    public static class ProfilePartExtensions
    {
        /// <summary>
        /// Returns the new part so a With call can be chained to narrow its box.
        /// </summary>
        public static IProfilePart AddLine(this ICollection<IProfilePart> part, IR2Position start, IR2Position end)
        {
            var line = new LineProfilePart(new R2Line(start, end));
            part.Add(line);
            return line;
        }

        public static IProfilePart WithMinX(this IProfilePart part, double minX)
        {
            part.MinX = minX;
            return part;
        }

        public static IProfilePart WithMinY(this IProfilePart part, double minY)
        {
            part.MinY = minY;
            return part;
        }

        public static IProfilePart WithMaxX(this IProfilePart part, double maxX)
        {
            part.MaxX = maxX;
            return part;
        }

        public static IProfilePart WithMaxY(this IProfilePart part, double maxY)
        {
            part.MaxY = maxY;
            return part;
        }
    }

    public abstract class AbstractProfilePart : IProfilePart
    {
        /// <summary>
        /// Boxes start unbounded and can only shrink.
        /// </summary>
        private double _minX = double.MinValue;
        private double _minY = double.MinValue;
        private double _maxX = double.MaxValue;
        private double _maxY = double.MaxValue;

        public double MinX
        {
            private get => _minX;
            // Math.Max means this bound can only rise: setting MinX to 5 and then 2 leaves 5. The
            // Max setters use Math.Min the same way.
            set => _minX = Math.Max(_minX, value);
        }

        public double MinY
        {
            private get => _minY;
            set => _minY = Math.Max(_minY, value);
        }

        public double MaxX
        {
            private get => _maxX;
            set => _maxX = Math.Min(_maxX, value);
        }

        public double MaxY
        {
            private get => _maxY;
            set => _maxY = Math.Min(_maxY, value);
        }

        protected bool CanBeSkipped(double x, double y)
        {
            // Bounds are inclusive: a point lying exactly on MinX is still measured.
            return MinX > x || MinY > y || MaxX < x || MaxY < y;
        }

        public abstract double Distance(IR2Position position, double x, double y);
    }

    public class LineProfilePart : AbstractProfilePart
    {
        private readonly double _lineMinX;
        private readonly double _lineMinY;
        private readonly double _lineMaxX;
        private readonly double _lineMaxY;

        public LineProfilePart(IR2Line line)
        {
            Line = line;
            _lineMinX = Math.Min(line.Start.X, line.End.X);
            _lineMinY = Math.Min(line.Start.Y, line.End.Y);
            _lineMaxX = Math.Max(line.Start.X, line.End.X);
            _lineMaxY = Math.Max(line.Start.Y, line.End.Y);
            // Padded by LINE_WIDTH so points just beside the segment, including beyond its ends,
            // are still measured.
            MinX = _lineMinX - StructuralParameters.LINE_WIDTH;
            MinY = _lineMinY - StructuralParameters.LINE_WIDTH;
            MaxX = _lineMaxX + StructuralParameters.LINE_WIDTH;
            MaxY = _lineMaxY + StructuralParameters.LINE_WIDTH;

            // Checked first, so a zero-length segment counts as vertical.
            if (Math.Abs(line.Start.X - Line.End.X) < 0.0001)
            {
                Justification = ProfilePartJustification.Vertical;
                return;
            }

            if (Math.Abs(line.Start.Y - Line.End.Y) < 0.0001)
            {
                Justification = ProfilePartJustification.Horizontal;
                return;
            }

            Justification = ProfilePartJustification.Mixed;
        }

        private ProfilePartJustification Justification { get; }
        private IR2Line Line { get; }

        public override double Distance(IR2Position position, double x, double y)
        {
            if (CanBeSkipped(x, y))
            {
                return double.MaxValue;
            }

            switch (Justification)
            {
                case ProfilePartJustification.Vertical:
                    // Within the segment's y range the result is the horizontal gap to the line;
                    // outside it, the nearer endpoint is used. The x and y arguments drive the
                    // test, and position drives the endpoint distances.
                    return _lineMinY <= y && y <= _lineMaxY
                        ? Math.Abs(x - Line.Start.X)
                        : Math.Min(position.Distance(Line.Start), position.Distance(Line.End));
                case ProfilePartJustification.Horizontal:
                    return _lineMinX <= x && x <= _lineMaxX
                        ? Math.Abs(y - Line.Start.Y)
                        : Math.Min(position.Distance(Line.Start), position.Distance(Line.End));
            }

            // Sloped segments fall back to the general line distance.
            return Line.Distance(position);
        }
    }

    public class CircleSegmentProfilePart : AbstractProfilePart
    {
        public CircleSegmentProfilePart(IR2CircleSegment circleSegment)
        {
            CircleSegment = circleSegment;
            // The box covers the whole circle padded by LINE_WIDTH, not just the arc, so points
            // near the absent part of the circle still reach CircleSegment.Distance.
            MinX = circleSegment.Center.X - circleSegment.Radius - StructuralParameters.LINE_WIDTH;
            MinY = circleSegment.Center.Y - circleSegment.Radius - StructuralParameters.LINE_WIDTH;
            MaxX = circleSegment.Center.X + circleSegment.Radius + StructuralParameters.LINE_WIDTH;
            MaxY = circleSegment.Center.Y + circleSegment.Radius + StructuralParameters.LINE_WIDTH;
        }

        private IR2CircleSegment CircleSegment { get; }

        public override double Distance(IR2Position position, double x, double y)
        {
            if (CanBeSkipped(x, y))
            {
                return double.MaxValue;
            }

            return CircleSegment.Distance(position);
        }
    }
}
