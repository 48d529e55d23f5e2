/*
 * Draws helper shapes on an IGraphicalAids, mostly by working out points with IPosition.Offset
 * along the axes of an orientation and joining them with DrawLine. Crosses, diamonds and hollow
 * boxes are built line by line in this way. Volume boxes and arrows are passed on to the
 * interface's own DrawBox and DrawArrow, with their sizes taken from the box or line or from fixed
 * defaults. The overloads without an orientation use a fixed frame with Z pointing up and Y
 * pointing north.
 */
using System;
using Dravarix.Base.Geometry;
using Dravarix.Base.Geometry.VolumeBox;

namespace Dravarix.Base.Addin.GraphicalAids
{
    /// <summary>
    /// Helper class to draw different objects using the original (and barely customizable) functions from IGraphicalAids.
    /// </summary>
    public static class GraphicalAidsExtensions
    {
        #region crosses
        /// <summary>
        /// Uses the same fixed frame as the orientation-free DrawDiamond, so crosses and diamonds
        /// drawn without an orientation line up.
        /// </summary>
        public static void DrawCross(this IGraphicalAids aidLines, IPosition pos, double diameter = 100d)
        {
            aidLines.DrawCross(pos, OrientationFactory.CreateWithZY(Direction.Up, Direction.North), diameter);
        }

        public static void DrawCross(this IGraphicalAids aidLines, IPosition pos, IOrientation orientation, double diameter = 100d)
        {
            // Each axis gets one segment centred on pos that runs half the diameter each way; with
            // the default 100, it spans from -50 to +50, so the cross is 100 units wide along each
            // axis.
            aidLines.DrawLine(pos.Offset(orientation.X, diameter / 2), pos.Offset(orientation.X, -diameter / 2));
            aidLines.DrawLine(pos.Offset(orientation.Y, diameter / 2), pos.Offset(orientation.Y, -diameter / 2));
            aidLines.DrawLine(pos.Offset(orientation.Z, diameter / 2), pos.Offset(orientation.Z, -diameter / 2));
        }

        public static void DrawDiamond(this IGraphicalAids aidLines, IPosition pos, double diameter = 100d)
        {
            aidLines.DrawDiamond(pos, OrientationFactory.CreateWithZY(Direction.Up, Direction.North), diameter);
        }

        /// <summary>
        /// Draws an octahedron outline: six tips lie half the diameter from pos along ±X, ±Y and
        /// ±Z, and twelve lines join them.
        /// </summary>
        public static void DrawDiamond(this IGraphicalAids aidLines, IPosition pos, IOrientation orientation, double diameter = 100d)
        {
            IPosition px = pos.Offset(orientation.X, diameter / 2);
            IPosition nx = pos.Offset(orientation.X, -diameter / 2);
            IPosition py = pos.Offset(orientation.Y, diameter / 2);
            IPosition ny = pos.Offset(orientation.Y, -diameter / 2);
            IPosition pz = pos.Offset(orientation.Z, diameter / 2);
            IPosition nz = pos.Offset(orientation.Z, -diameter / 2);
            // These four lines close the loop around the equator in the orientation's XY plane,
            // going +X, +Y, -X, -Y.
            aidLines.DrawLine(px, py);
            aidLines.DrawLine(py, nx);
            aidLines.DrawLine(nx, ny);
            aidLines.DrawLine(ny, px);
            // The +Z tip is joined to each of the four equator points.
            aidLines.DrawLine(pz, px);
            aidLines.DrawLine(pz, py);
            aidLines.DrawLine(pz, nx);
            aidLines.DrawLine(pz, ny);
            // The -Z tip is joined to the same four equator points, which completes the lower
            // half.
            aidLines.DrawLine(nz, px);
            aidLines.DrawLine(nz, py);
            aidLines.DrawLine(nz, nx);
            aidLines.DrawLine(nz, ny);
        }
        #endregion crosses

        #region boxes

        /// <summary>
        /// Draw a box using solely the line function provided by IGraphicalAids. Note that this method will draw a hollow box.
        /// </summary>
        /// <param name="aidLines"> Used to draw the box </param>
        /// <param name="center"> Center of the box </param>
        /// <param name="orientation"> Orientation of the box </param>
        /// <param name="xlen"> Length of the box on the X axis </param>
        /// <param name="ylen"> Length of the box on the Y axis </param>
        /// <param name="zlen"> Length of the box on the Z axis </param>
        public static void DrawBox(this IGraphicalAids aidLines, IPosition center, IOrientation orientation, double xlen, double ylen, double zlen)
        {
            // Only the lengths are checked; a zero or negative length throws before anything is
            // drawn, so a failed call leaves no partial box.
            if (xlen <= 0d)
            {
                throw new ArgumentOutOfRangeException(nameof(xlen));
            }
            if (ylen <= 0d)
            {
                throw new ArgumentOutOfRangeException(nameof(ylen));
            }
            if (zlen <= 0d)
            {
                throw new ArgumentOutOfRangeException(nameof(zlen));
            }
            // Every corner is found by offsetting from center by half a length along each axis,
            // first along X, then Y, then Z; for example, with xlen 200 the corners lie 100 units
            // from center on each side along X.
            IPosition positionX = center.Offset(orientation.X, xlen / 2);
            IPosition positionXy = positionX.Offset(orientation.Y, ylen / 2);
            IPosition positionXyz = positionXy.Offset(orientation.Z, zlen / 2);
            IPosition positionXyZ = positionXy.Offset(orientation.Z, -zlen / 2);
            IPosition positionXY = positionX.Offset(orientation.Y, -ylen / 2);
            IPosition positionXYz = positionXY.Offset(orientation.Z, zlen / 2);
            IPosition positionXYZ = positionXY.Offset(orientation.Z, -zlen / 2);
            // From here the corners are taken on the negative-X side, built the same way as the
            // positive-X corners above.
            IPosition positionZ = center.Offset(orientation.X, -xlen / 2);
            IPosition positionZy = positionZ.Offset(orientation.Y, ylen / 2);
            IPosition positionZyz = positionZy.Offset(orientation.Z, zlen / 2);
            IPosition positionZyZ = positionZy.Offset(orientation.Z, -zlen / 2);
            IPosition positionZY = positionZ.Offset(orientation.Y, -ylen / 2);
            IPosition positionZYz = positionZY.Offset(orientation.Z, zlen / 2);
            IPosition positionZYZ = positionZY.Offset(orientation.Z, -zlen / 2);

            // These four edges run parallel to Z and join each +Z corner to the -Z corner below
            // it.
            aidLines.DrawLine(positionXyz, positionXyZ);
            aidLines.DrawLine(positionXYz, positionXYZ);
            aidLines.DrawLine(positionZyz, positionZyZ);
            aidLines.DrawLine(positionZYz, positionZYZ);

            // This loop of four edges outlines the +Z face.
            aidLines.DrawLine(positionXyz, positionXYz);
            aidLines.DrawLine(positionXYz, positionZYz);
            aidLines.DrawLine(positionZYz, positionZyz);
            aidLines.DrawLine(positionZyz, positionXyz);

            // This loop outlines the -Z face; together with the previous eight lines it gives the
            // twelve edges of the hollow box.
            aidLines.DrawLine(positionXyZ, positionXYZ);
            aidLines.DrawLine(positionXYZ, positionZYZ);
            aidLines.DrawLine(positionZYZ, positionZyZ);
            aidLines.DrawLine(positionZyZ, positionXyZ);
        }

        /// <summary>
        /// This six-argument call resolves to the interface's DrawBox rather than the line-based
        /// one above, so fill is passed through and the lengths come from the box's widths along
        /// its own axes.
        /// </summary>
        public static void DrawVolumeBox(this IGraphicalAids aids, IVolumeBox box, bool fill = false) =>
            aids.DrawBox(box.Center, box.Orientation, box.WidthAlongX(), box.WidthAlongY(), box.WidthAlongZ(), fill);

        /// <summary>
        /// The arrow length equals the line length, and by default the head takes 5 % of it.
        /// </summary>
        public static void DrawBoundedLineArrow(this IGraphicalAids aids, IBoundedLine line, double headProportion = 0.05) =>
            aids.DrawArrow(line.Start, line.Direction, line.Length, headProportion);

        /// <summary>
        /// Fixed defaults are used: the arrow is 400 units long and its head takes 0.2 of that
        /// length.
        /// </summary>
        public static void DrawArrow(this IGraphicalAids aids, IPosition start, IDirection direction) =>
            aids.DrawArrow(start, direction, 400d, 0.2d);

        #endregion boxes
    }
}
