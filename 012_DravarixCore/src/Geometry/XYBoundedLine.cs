/*
 * Holds a 2D segment between two non-null positions. It measures point distance by clamped
 * projection and tests whether the segment crosses a horizontal ray pointing left from a given
 * point.
 */
using Aveva.Core.Geometry;
using System;

namespace Dravarix.Core.Geometry
{
    public struct XYBoundedLine
    {
        public IXYPosition Start { get; }

        public IXYPosition End { get; }

        public XYBoundedLine(IXYPosition start, IXYPosition end)
        {
            Start = start ?? throw new ArgumentNullException(nameof(start));
            End = end ?? throw new ArgumentNullException(nameof(end));
        }

        public double Distance(IXYPosition pos)
        {
            //From http://www.gamedev.net/forum/22-mathematics-and-phyincs/13224-distance-to-a-line-segment-solved/#entry109477

            // Return minimum distance between line segment vw and point p
            double dx = End.X - Start.X;
            double dy = End.Y - Start.Y;
            double l2 = dx * dx + dy * dy;  // i.e. |w-v|^2 -  avoid a sqrt

            // v == w case
            if (l2 == 0) return XYPosition.Distance(Start, pos);

            // Consider the line extending the segment, parameterized as v + t (w - v).
            // We find projection of point p onto the line.
            // It falls where t = [(p-v) . (w-v)] / |w-v|^2

            double pdx = pos.X - Start.X;
            double pdy = pos.Y - Start.Y;
            // Clamping t to [0,1] keeps the foot on the segment. For (0,0) to (10,0) and point
            // (15,3), t of 1.5 becomes 1, so the distance is to (10,0), about 5.83.
            double t = Math.Max(0, Math.Min((dx * pdx + dy * pdy) / l2, 1));

            return XYPosition.Distance(XYPosition.Create(Start.X + t * dx, Start.Y + t * dy), pos);
        }

        #region Ray casting stuff

        /// <summary>
        /// A hit counts only when the endpoints lie strictly above and below the point; an endpoint
        /// at exactly the point's height gives false.
        /// </summary>
        internal bool TrulyIntersectsLeftRay(IXYPosition pos)
        {
            //Relative to the point
            double lineStart_X = Start.X - pos.X;
            double lineStart_Y = Start.Y - pos.Y;
            double lineEnd_X = End.X - pos.X;
            double lineEnd_Y = End.Y - pos.Y;

            //Check both points on the right side
            if (lineStart_X >= 0 && lineEnd_X >= 0)
                return false;

            //Check for horizontal lines
            if (lineStart_Y == 0 || lineEnd_Y == 0)
                return false;

            //Check if both are no hit
            if ((lineStart_Y > 0) == (lineEnd_Y > 0))
                return false;

            //Both fine then.
            //Checking for framework colliding only at 1 point.
            if (lineStart_X < 0 && lineEnd_X < 0)
                return true;

            double xDiff = lineEnd_X - lineStart_X;
            double yDiff = lineEnd_Y - lineStart_Y;
            // yDiff is never zero here, because the endpoints' y values have opposite signs.
            double deltaX = xDiff / yDiff;

            // Computes the x where the segment crosses the point's height, relative to the point.
            // For example, (-2,-1) to (4,1) crosses at -2 + 3 = 1, which is not to the left, so
            // the result is false.
            return lineStart_X - lineStart_Y * deltaX < 0;
        }

        #endregion
    }
}
