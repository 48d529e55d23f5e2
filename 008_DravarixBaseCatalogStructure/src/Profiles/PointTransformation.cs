/*
 * Describes one combination of mirroring, shifting and axis swapping applied to outline points.
 * CreateAllTransformations yields all eight flag combinations, with Index counting 4 for MirrorX,
 * 2 for MirrorY and 1 for Transpose. CreateAllRotations yields the four that act as rotations,
 * numbered separately. As a result, the same Index means different flags depending on which
 * factory produced it.
 */
using System.Collections.Generic;
using Dravarix.Base.Geometry.Geometry2D;

namespace Dravarix.Base.Catalog.Structure.Profiles
{
    public class PointTransformation
    {
        /// <summary>
        /// Identity, both mirrors for a half turn, and the two quarter turns formed by one mirror
        /// plus an axis swap.
        /// </summary>
        public static IEnumerable<PointTransformation> CreateAllRotations(double xShift, double yShift)
        {
            yield return new PointTransformation(0, xShift, yShift, false, false, false);
            yield return new PointTransformation(1, xShift, yShift, false, true, true);
            yield return new PointTransformation(2, xShift, yShift, true, false, true);
            yield return new PointTransformation(3, xShift, yShift, true, true, false);
        }

        public static IEnumerable<PointTransformation> CreateAllTransformations(double xShift, double yShift)
        {
            yield return new PointTransformation(0, xShift, yShift, false, false, false);
            yield return new PointTransformation(1, xShift, yShift, false, false, true);
            yield return new PointTransformation(2, xShift, yShift, false, true, false);
            yield return new PointTransformation(3, xShift, yShift, false, true, true);
            yield return new PointTransformation(4, xShift, yShift, true, false, false);
            yield return new PointTransformation(5, xShift, yShift, true, false, true);
            yield return new PointTransformation(6, xShift, yShift, true, true, false);
            yield return new PointTransformation(7, xShift, yShift, true, true, true);
        }

        private PointTransformation(int index, double shiftX, double shiftY,
                                    bool mirrorX, bool mirrorY, bool transpose)
        {
            Index = index;
            ShiftX = shiftX;
            ShiftY = shiftY;
            MirrorX = mirrorX;
            MirrorY = mirrorY;
            Transpose = transpose;
        }

        public int Index { get; }
        private double ShiftX { get; }
        private double ShiftY { get; }
        private bool MirrorX { get; }
        private bool MirrorY { get; }
        private bool Transpose { get; }

        public IR2Position Transform(IR2Position original, IR2Position center)
        {
            // Mirroring reflects about center and then shifts: X 3, center 5 and ShiftX 10 give 2
            // × 5 − 3 + 10 = 17.
            double x = MirrorX ? original.X + ShiftX + 2 * (center.X - original.X) : original.X + ShiftX;
            double y = MirrorY ? original.Y + ShiftY + 2 * (center.Y - original.Y) : original.Y + ShiftY;
            // The swap happens after shifting, so with only Transpose set, (3, 1) with shifts 50
            // and 25 becomes (26, 53).
            return Transpose ? R2.CreatePosition(y, x) : R2.CreatePosition(x, y);
        }

        public IR2Position OriginTransform(IR2Position original)
        {
            // Mirrors about the origin instead: X 3 with ShiftX 50 gives 47.
            double x = MirrorX ? original.X + ShiftX - 2 * original.X : original.X + ShiftX;
            double y = MirrorY ? original.Y + ShiftY - 2 * original.Y : original.Y + ShiftY;
            return Transpose ? R2.CreatePosition(y, x) : R2.CreatePosition(x, y);
        }
    }
}
