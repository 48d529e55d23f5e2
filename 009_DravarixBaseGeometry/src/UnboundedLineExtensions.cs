/*
 * Signed distances measured along an unbounded line, plus projection of a line onto a plane. Each
 * distance overload reduces its target to a point, either the position itself or the nearest point
 * on this line, and then measures from the line's Start along its direction.
 */
using System;

namespace Dravarix.Base.Geometry
{
    public static class UnboundedLineExtensions
    {
        public static double DirectedDistance(this IUnboundedLine unboundedLine, IPosition position) => unboundedLine.Start.DirectedDistance(unboundedLine.Direction, position);

        /// <summary>
        /// Measures from Start to the point of this line that is closest to the other line.
        /// </summary>
        public static double DirectedDistance(this IUnboundedLine unboundedLine, IUnboundedLine otherLine) => unboundedLine.DirectedDistance(unboundedLine.NearestPointTo(otherLine));

        public static double DirectedDistance(this IUnboundedLine unboundedLine, IBoundedLine otherLine) => unboundedLine.DirectedDistance(unboundedLine.NearestPointTo(otherLine));

        /// <summary>
        /// Gets the projection of a line onto a plane.
        /// </summary>
        /// <param name="line">The line.</param>
        /// <param name="plane">The plane.</param>
        /// <returns>The projected line.</returns>
        public static IUnboundedLine ProjectedOn(this IUnboundedLine line, IPlane plane)
        {
            if (line == null)
            {
                throw new ArgumentNullException(nameof(line));
            }

            if (plane == null)
            {
                throw new ArgumentNullException(nameof(plane));
            }

            // The start is dropped perpendicularly onto the plane, and the direction is replaced
            // by its projection.
            return new UnboundedLine(plane.NearestPointTo(line.Start), line.Direction.ProjectedOn(plane));
        }
    }
}
