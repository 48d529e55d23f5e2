/*
 * Models a circular arc given by a center, a radius and start and end directions, and measures how
 * far a point lies from that arc; the second constructor builds the arc as a rounding of a corner
 * by chaining to the first with a null center, then filling in the center and end points itself.
 */
namespace Dravarix.Base.Geometry.Geometry2D {
    public class R2CircleSegment : IR2CircleSegment {
        public IR2Position Center {
            get;
        }

        public IR2Direction StartDirection {
            get;
        }

        public IR2Direction EndDirection {
            get;
        }

        public IR2Position StartPosition {
            get;
        }

        public IR2Position EndPosition {
            get;
        }

        public double Radius {
            get;
        }

        public double Angle {
            get;
        }

        /// <summary>
        /// Points whose direction from the center falls within the swept angle are measured
        /// radially to the arc; all others are measured to the nearer end point.
        /// </summary>
        public double Distance(IR2Position position) {
            var direction = Center.AsDirectionTo(position);
            return StartDirection.AntiClockwiseAngle(direction) <= Angle
                ? System.Math.Abs(Center.Distance(position) - Radius)
                : System.Math.Min(StartPosition.Distance(position), EndPosition.Distance(position));
        }

        public R2CircleSegment(IR2Position center, IR2Direction startDirection, IR2Direction endDirection, double radius) {
            Center = center;
            StartDirection = startDirection;
            EndDirection = endDirection;

            // A null center leaves both end points null, which the corner constructor relies on
            // before setting them.
            StartPosition = Center?.Offset(StartDirection, radius);
            EndPosition = Center?.Offset(EndDirection, radius);

            Radius = radius;
            Angle = StartDirection.AntiClockwiseAngle(EndDirection);
        }

        public R2CircleSegment(double radius, IR2Position corner, IR2Direction directionToStart, IR2Direction directionToEnd) : this(null, directionToStart.Orthogonal(), directionToEnd.Orthogonal().Opposite(), radius) {
            // Calculate distance to circle center
            double halfAngle = Angle * 0.5;
            // Angle is in degrees, so it is converted to radians here; for Angle 90, the
            // corner-to-center distance is Radius / sin(45°), about 1.414 × Radius.
            var radiusWithHalfAngle = Radius / System.Math.Sin(halfAngle * System.Math.PI / 180.0);

            // Calculate circle center
            var halfAngleDir = StartDirection.ToR3().RotateAbout(Direction.Down, halfAngle).ToR2();
            Center = corner.Offset(halfAngleDir.Opposite(), radiusWithHalfAngle);
            
            // These repeat the end point setup because the chained constructor ran without a
            // center.
            StartPosition = Center.Offset(StartDirection, Radius);
            EndPosition = Center.Offset(EndDirection, Radius);
        }
    }
}
