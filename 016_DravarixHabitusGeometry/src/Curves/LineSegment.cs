/*
 * A straight outline piece whose outward normal comes from rotating its direction vector, and
 * which linearizes into one piece carrying that normal at both ends.
 */
using System.Collections.Generic;

namespace Dravarix.Habitus.Geometry.Curves
{
    public class LineSegment : CurveSegment
    {
        /// <summary>
        /// The result depends on the order of Start and End: swapping them reverses the normal.
        /// </summary>
        public Vector2D OuterNormal { get{ return (End - Start).RightRotated(); } }

        /// <summary>
        /// Creates a line. 
        /// </summary>
        public LineSegment(Point2D start, Point2D end) : base(start, end)
        {
		        
        }
        
        /// <summary>
        /// The angle tolerance goes unused, because a straight line needs no splitting, so this
        /// always yields exactly one piece.
        /// </summary>
        public override IEnumerable<LineSegmentWithNormals> Linearize(double angleToleranceDegrees)
        {
            // It is read once so both ends get the same normal.
            var n = OuterNormal;
            yield return new LineSegmentWithNormals(Start, n, End, n);
        }
        
        /// <summary>
        /// String representation, for debugging purposes. 
        /// </summary>
        public override string ToString()
        {
            return string.Format("line from {0} to {1}", Start, End);
        }
    }
}
