using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Geometry.VolumeBox {
    /// <summary>
    /// Check intersection of two any-oriented box.
    /// </summary>
    public static class BoxIntersection {
        #region Public methods

        public static bool DoOverlap(IVolumeBox boxA, IVolumeBox boxB, bool countTouchingAsOverlap) {
            // Use Separating Axis Theorem (SAT) as algorithm for checking if any faces of two surfaces do not face each other.
            // Check the axis of boxes, which are orthogonal to the faces of the boxes.
            // Compare the signed projected maximum distance on the direction with the other signed distance, if any extend beyond the other, return false, do no overlap.
            // After iterating all faces of boxes, return true in the end.

            ICollection<IDirection> separatingAxes = GetSeparatingAxes(boxA, boxB);
            ICollection<IPosition> cornersA = boxA.Corners.ToArray();
            ICollection<IPosition> cornersB = boxB.Corners.ToArray();

            foreach (var axis in separatingAxes) {
                if (DoNotOverlap(axis, cornersA, cornersB, countTouchingAsOverlap)) {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// List up all directions of orthogonal axis required for the SAT algorithm to check orientations of boxes.
        /// </summary>
        /// <param name="boxA">Given box as A.</param>
        /// <param name="boxB">Given box as B.</param>
        /// <returns>List of all directions that may be possible separating axes, without overlapping collections.</returns>
        private static ICollection<IDirection> GetSeparatingAxes(IVolumeBox boxA, IVolumeBox boxB) {
            IDirection[] axesA = boxA.InwardPointingFaces.Select(p => p.NormalDirection).ToArray();
            IDirection[] axesB = boxB.InwardPointingFaces.Select(p => p.NormalDirection).ToArray();

            var allAxes = new List<IDirection>();
            foreach (var axis in axesA) {
                if (!allAxes.Any(a => a.IsAlmostSameOrOpposite(axis, 0.5))) {
                    allAxes.Add(axis);
                }
            }
            foreach (var axis in axesB) {
                if (!allAxes.Any(a => a.IsAlmostSameOrOpposite(axis, 0.5))) {
                    allAxes.Add(axis);
                }
            }

            foreach (var axisA in axesA) {
                foreach (var axisB in axesB) {
                    if (!axisA.IsAlmostSameOrOpposite(axisB, 0.5)) {
                        var candidate = axisA.Orthogonal(axisB);
                        if (!allAxes.Any(a => a.IsAlmostSameOrOpposite(candidate, 0.5))) {
                            allAxes.Add(candidate);
                        }
                    }
                }
            }

            return allAxes;
        }

        private static bool DoNotOverlap(IDirection dir, ICollection<IPosition> cornersA, ICollection<IPosition> cornersB, bool countTouchingAsOverlap) {
            // Given direction is a separating axes that may cut both boxes, rather than surfaces of boxes.
            // Compare signed distances, that cuts across two surfaces, measured from the axes on two planes.
            // If one of the distance is extend beyond the others, return false, meaning not overlap as it is separated.
            // If all extreme distances are comparable and none of it is extend beyond the other, return true.

            IUnboundedLine commonPosAxis = Position.Origin.AsUnboundedLine(dir);
            commonPosAxis.GetDistances(cornersA, out double a0, out double a1);
            commonPosAxis.GetDistances(cornersB, out double b0, out double b1);

            if (countTouchingAsOverlap) {
                return (b0 > a1) || (b1 < a0);
            } else {
                return (b0 >= a1) || (b1 <= a0);
            }
        }

        private static void GetDistances(this IUnboundedLine line, ICollection<IPosition> points, out double min, out double max) {
            min = double.MaxValue;
            max = double.MinValue;
            foreach (IPosition p in points) {
                var distance = line.DirectedDistance(p);
                if (distance < min) min = distance;
                if (distance > max) max = distance;
            }
        }

        #endregion
    }
}
