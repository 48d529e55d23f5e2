/*
 * Builds composite aids from straight DrawLine calls on any IGraphicalAids. The shapes are a
 * three-axis cross, an eight-faced diamond and a wireframe box. Each shape offsets the given
 * position along the three axes of an orientation. The overloads without an orientation use one
 * built with Z Up and Y North.
 */
using Dravarix.Base.Addin.GraphicalAids;
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Interop.GraphicalAid
{
    public static class IGraphicalAidsExtensions
    {
        /// <summary>
        /// The diameter is the full span of each arm. With the default of 100, every line runs from
        /// 50 on one side of pos to 50 on the other.
        /// </summary>
        public static void DrawCross(this IGraphicalAids aidLines, IPosition pos, double diameter = 100)
        {
            var defaultOrientation = OrientationFactory.CreateWithZY(Direction.Up, Direction.North);
            aidLines.DrawCross(pos, defaultOrientation, diameter);
        }

        /// <summary>
        /// Draws three lines through pos, one per orientation axis. Each line goes from +diameter/2
        /// to -diameter/2, so all three cross at pos.
        /// </summary>
        public static void DrawCross(this IGraphicalAids aidLines, IPosition pos, IOrientation orientation, double diameter = 100)
        {
            aidLines.DrawLine(pos.Offset(orientation.X, diameter / 2), pos.Offset(orientation.X, -diameter / 2));
            aidLines.DrawLine(pos.Offset(orientation.Y, diameter / 2), pos.Offset(orientation.Y, -diameter / 2));
            aidLines.DrawLine(pos.Offset(orientation.Z, diameter / 2), pos.Offset(orientation.Z, -diameter / 2));
        }

        public static void DrawDiamond(this IGraphicalAids aidLines, IPosition pos, double diameter = 100)
        {
            var defaultOrientation = OrientationFactory.CreateWithZY(Direction.Up, Direction.North);
            aidLines.DrawDiamond(pos, defaultOrientation, diameter);
        }

        /// <summary>
        /// The six axis points are the vertices of an octahedron. With diameter 100 they sit 50
        /// from pos along ±X, ±Y and ±Z.
        /// </summary>
        public static void DrawDiamond(this IGraphicalAids aidLines, IPosition pos, IOrientation orientation, double diameter = 100)
        {
            var pxpos = pos.Offset(orientation.X, diameter / 2);
            var pxneg = pos.Offset(orientation.X, -diameter / 2);
            var pypos = pos.Offset(orientation.Y, diameter / 2);
            var pyneg = pos.Offset(orientation.Y, -diameter / 2);
            var pzpos = pos.Offset(orientation.Z, diameter / 2);
            var pzneg = pos.Offset(orientation.Z, -diameter / 2);

            // These four lines close the square in the X-Y plane, in the order +X, +Y, -X, -Y.
            aidLines.DrawLine(pxpos, pypos);
            aidLines.DrawLine(pypos, pxneg);
            aidLines.DrawLine(pxneg, pyneg);
            aidLines.DrawLine(pyneg, pxpos);
            // Each Z apex is joined to all four square points, giving eight more edges and twelve
            // in all.
            aidLines.DrawLine(pzpos, pxpos);
            aidLines.DrawLine(pzpos, pypos);
            aidLines.DrawLine(pzpos, pxneg);
            aidLines.DrawLine(pzpos, pyneg);
            aidLines.DrawLine(pzneg, pxpos);
            aidLines.DrawLine(pzneg, pypos);
            aidLines.DrawLine(pzneg, pxneg);
            aidLines.DrawLine(pzneg, pyneg);
        }

        /// <summary>
        /// Unlike the interface's DrawBox, this overload has no fill option and checks no nulls.
        /// Each length must be positive and is a full edge length; for example, xlen 200 puts the
        /// faces 100 either side of center.
        /// </summary>
        public static void DrawBox(this IGraphicalAids aidLines, IPosition center, IOrientation orientation,
                                   double xlen, double ylen, double zlen)
        {
            if (xlen <= 0) throw new System.ArgumentOutOfRangeException("xlen");
            if (ylen <= 0) throw new System.ArgumentOutOfRangeException("ylen");
            if (zlen <= 0) throw new System.ArgumentOutOfRangeException("zlen");

            // In each name, the first letter is the X side and the second the Y side (p for +, m
            // for -). Points ending in p stay at center height and are only bases. Adding n
            // offsets them by +zlen/2, and m by -zlen/2.
            var ppp = center.Offset(orientation.X, xlen / 2).Offset(orientation.Y, ylen / 2);
            var ppn = ppp.Offset(orientation.Z, zlen / 2);
            var ppm = ppp.Offset(orientation.Z, -zlen / 2);
            var pmp = center.Offset(orientation.X, xlen / 2).Offset(orientation.Y, -ylen / 2);
            var pmn = pmp.Offset(orientation.Z, zlen / 2);
            var pmm = pmp.Offset(orientation.Z, -zlen / 2);
            var mpp = center.Offset(orientation.X, -xlen / 2).Offset(orientation.Y, ylen / 2);
            var mpn = mpp.Offset(orientation.Z, zlen / 2);
            var mpm = mpp.Offset(orientation.Z, -zlen / 2);
            var mmp = center.Offset(orientation.X, -xlen / 2).Offset(orientation.Y, -ylen / 2);
            var mmn = mmp.Offset(orientation.Z, zlen / 2);
            var mmm = mmp.Offset(orientation.Z, -zlen / 2);

            // The first four lines are the vertical edges. The next four loop the +Z face, and the
            // last four loop the -Z face.
            aidLines.DrawLine(ppn, ppm);
            aidLines.DrawLine(pmn, pmm);
            aidLines.DrawLine(mpn, mpm);
            aidLines.DrawLine(mmn, mmm);
            aidLines.DrawLine(ppn, pmn);
            aidLines.DrawLine(pmn, mmn);
            aidLines.DrawLine(mmn, mpn);
            aidLines.DrawLine(mpn, ppn);
            aidLines.DrawLine(ppm, pmm);
            aidLines.DrawLine(pmm, mmm);
            aidLines.DrawLine(mmm, mpm);
            aidLines.DrawLine(mpm, ppm);
        }
    }
}
