using Dravarix.Base.Addin.GraphicalAids;
using Dravarix.Base.Geometry;
using Dravarix.Base.Geometry.VolumeBox;

namespace Dravarix.Base.Catalog.UserInterface.GraphicalAids
{
    /// <summary>
    /// Extensions methods for drawing inside the 3D view.
    /// </summary>
    public static class IGraphicalAidsExtensions
    {
        /// <summary>
        /// Draws a cross at the given position with arms along X, Y, Z of the unit coordinate system.
        /// Each arm is perpendicular to the others and has the given diameter.
        /// </summary>
        /// <param name="aidLines"> Target of the drawing. </param>
        /// <param name="pos"> Intersection of all contributing lines. </param>
        /// <param name="diameter"> Length of lines balanced around the intersection. </param>
        public static void DrawCross(this IGraphicalAids aidLines, IPosition pos, double diameter = 100)
        {
            aidLines.DrawCross(pos, OrientationFactory.CreateWithZY(Direction.Up, Direction.North), diameter);
        }

        /// <summary>
        /// Draws a cross at the given position with arms along the given orientation .
        /// Each arm is perpendicular to the others and has the given diameter.
        /// </summary>
        /// <param name="aidLines"> Target of the drawing. </param>
        /// <param name="pos"> Intersection of all contributing lines. </param>
        /// <param name="diameter"> Length of lines balanced around the intersection. </param>
        /// <param name="orientation"> Orientation defining the lines. </param>
        public static void DrawCross(this IGraphicalAids aidLines, IPosition pos, IOrientation orientation,
            double diameter = 100)
        {
            aidLines.DrawLine(
                pos.Offset(orientation.X, +diameter / 2),
                pos.Offset(orientation.X, -diameter / 2)
            );
            aidLines.DrawLine(
                pos.Offset(orientation.Y, +diameter / 2),
                pos.Offset(orientation.Y, -diameter / 2)
            );
            aidLines.DrawLine(
                pos.Offset(orientation.Z, +diameter / 2),
                pos.Offset(orientation.Z, -diameter / 2)
            );
        }

        /// <summary>
        /// Draws a diamond-shaped figure with the given diameter at the given position.
        /// The figure is spanned along X, Y, Z of the unit coordinate system.
        /// </summary>
        /// <param name="aidLines"> Target of the drawing. </param>
        /// <param name="pos"> The points of the diamond have an equal distance to `pos`. </param>
        /// <param name="diameter"> Graph diameter of the figure in 3D model. </param>
        public static void DrawDiamond(this IGraphicalAids aidLines, IPosition pos, double diameter = 100)
        {
            aidLines.DrawDiamond(pos, OrientationFactory.CreateWithZY(Direction.Up, Direction.North), diameter);
        }

        /// <summary>
        /// Draws a diamond-shaped figure with the given diameter at the given position.
        /// The figure is oriented in the directions given with `orientation`.
        /// </summary>
        /// <param name="aidLines"> Target of the drawing. </param>
        /// <param name="pos"> The points of the diamond have an equal distance to `pos`. </param>
        /// <param name="diameter"> Graph diameter of the figure in 3D model. </param>
        /// <param name="orientation"> Defines the orientation of the diamond. </param>
        public static void DrawDiamond(this IGraphicalAids aidLines, IPosition pos, IOrientation orientation,
            double diameter = 100)
        {
            var x1 = pos.Offset(orientation.X, +diameter / 2);
            var x2 = pos.Offset(orientation.X, -diameter / 2);
            var y1 = pos.Offset(orientation.Y, +diameter / 2);
            var y2 = pos.Offset(orientation.Y, -diameter / 2);
            var z1 = pos.Offset(orientation.Z, +diameter / 2);
            var z2 = pos.Offset(orientation.Z, -diameter / 2);

            aidLines.DrawLine(x1, y1);
            aidLines.DrawLine(y1, x2);
            aidLines.DrawLine(x2, y2);
            aidLines.DrawLine(y2, x1);
            aidLines.DrawLine(z1, x1);
            aidLines.DrawLine(z1, y1);
            aidLines.DrawLine(z1, x2);
            aidLines.DrawLine(z1, y2);
            aidLines.DrawLine(z2, x1);
            aidLines.DrawLine(z2, y1);
            aidLines.DrawLine(z2, x2);
            aidLines.DrawLine(z2, y2);
        }

        /// <summary>
        /// Draws a box-shaped volume with the given lengths, oriented along the directions of the given orientation.
        /// </summary>
        /// <param name="center"> Center position of the box. </param>
        /// <param name="orientation"> Orientation the box' sides are aligned with. </param>
        /// <param name="xlen"> Length of the box' sides aligned with orientation.X in 3D view units. </param>
        /// <param name="ylen"> Length of the box' sides aligned with orientation.Y in 3D view units. </param>
        /// <param name="zlen"> Length of the box' sides aligned with orientation.Z in 3D view units. </param>
        public static void DrawBox(this IGraphicalAids aidLines, IPosition center, IOrientation orientation, double xlen,
            double ylen, double zlen)
        {
            if (xlen <= 0)
                throw new System.ArgumentOutOfRangeException(nameof(xlen));
            if (ylen <= 0)
                throw new System.ArgumentOutOfRangeException(nameof(ylen));
            if (zlen <= 0)
                throw new System.ArgumentOutOfRangeException(nameof(zlen));

            var x1 = center.Offset(orientation.X, +xlen / 2);
            var x1y1 = x1.Offset(orientation.Y,+ylen / 2);
            var x1y1z1 = x1y1.Offset(orientation.Z, +zlen / 2);
            var x1y1z2 = x1y1.Offset(orientation.Z, -zlen / 2);
            var x1y2 = x1.Offset(orientation.Y,-ylen / 2);
            var x1y2z1 = x1y2.Offset(orientation.Z, +zlen / 2);
            var x1y2z2 = x1y2.Offset(orientation.Z, -zlen / 2);
            var x2 = center.Offset(orientation.X, -xlen / 2);
            var x2y1 = x2.Offset(orientation.Y,+ylen / 2);
            var x2y1z1 = x2y1.Offset(orientation.Z, +zlen / 2);
            var x2y1z2 = x2y1.Offset(orientation.Z, -zlen / 2);
            var x2y2 = x2.Offset(orientation.Y,-ylen / 2);
            var x2y2z1 = x2y2.Offset(orientation.Z, +zlen / 2);
            var x2y2z2 = x2y2.Offset(orientation.Z, -zlen / 2);

            aidLines.DrawLine(x1y1z1, x1y1z2);
            aidLines.DrawLine(x1y2z1, x1y2z2);
            aidLines.DrawLine(x2y1z1, x2y1z2);
            aidLines.DrawLine(x2y2z1, x2y2z2);

            aidLines.DrawLine(x1y1z1, x1y2z1);
            aidLines.DrawLine(x1y2z1, x2y2z1);
            aidLines.DrawLine(x2y2z1, x2y1z1);
            aidLines.DrawLine(x2y1z1, x1y1z1);

            aidLines.DrawLine(x1y1z2, x1y2z2);
            aidLines.DrawLine(x1y2z2, x2y2z2);
            aidLines.DrawLine(x2y2z2, x2y1z2);
            aidLines.DrawLine(x2y1z2, x1y1z2);
        }

        /// <summary>
        /// Draws the given box to the 3D view.
        /// </summary>
        /// <param name="aids"> The working graphical aid. </param>
        /// <param name="box"> Defines the center, orientation and size of the box. </param>
        /// <param name="fill"> Fill the box with color. </param>
        public static void DrawBox(this IGraphicalAids aids, IVolumeBox box, bool fill = true)
        {
            aids.DrawBox(box.Center, box.Orientation, box.WidthAlong(box.Orientation.X),
                box.WidthAlong(box.Orientation.Y), box.WidthAlong(box.Orientation.Z), fill);
        }
    }
}
