using System;

namespace Dravarix.Base.Geometry {
    /// <summary>
    /// A bounded line segment in xy plane.
    /// </summary>
    public struct XYBoundedLine {
        public IXYPosition Start {
            get;
        }

        public IXYPosition End {
            get;
        }

        public XYBoundedLine(IXYPosition start, IXYPosition end) {
            this.Start = start ?? throw new ArgumentNullException("start");
            this.End = end ?? throw new ArgumentNullException("end");
        }

        /// <summary>
        /// Get distance from the closest point of the segment to the point.
        /// </summary>
        public double Distance(IXYPosition pos) {
            double dx = this.End.X - this.Start.X;
            double dy = this.End.Y - this.Start.Y;
            double l2 = dx * dx + dy * dy;

            if (l2 == 0) return XYPositionExtensions.Distance(Start, pos);

            double px = pos.X - this.Start.X;
            double py = pos.Y - this.Start.Y;
            double t = Math.Max(0, Math.Min(1, (dx * px + dy * py) / l2));

            return XYPositionExtensions.Distance(XYPositionExtensions.Create(Start.X + t * dx, Start.Y + t * dy), pos);
        }

        /// <summary>
        /// Get whether the segment crosses the ray that starts at the point and runs towards negative X.
        /// </summary>
        public bool TrulyIntersectsLeftRay(IXYPosition pos) {
            // Tiny optimisation: Check first if there are any intersections at all.
            double ax = this.Start.X - pos.X;
            double ay = this.Start.Y - pos.Y;
            double cx = this.End.X - pos.X;
            double cy = this.End.Y - pos.Y;

            if (ax >= 0 && cx >= 0) return false; // a and c on the right.
            if (ay == 0 || cy == 0) return false; // a and c level with the pos.
            if ((ay > 0) == (cy > 0)) return false; // a and c on the same side of the ray.

            if (ax < 0 && cx < 0) return true; // a and c on the left side of pos.

            var slope = (cx - ax) / (cy - ay);
            var x = ax - ay * slope;
            return x < 0;
        }
    }
}
