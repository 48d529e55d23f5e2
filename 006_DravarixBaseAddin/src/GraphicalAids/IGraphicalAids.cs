using Dravarix.Base.Geometry;

namespace Dravarix.Base.Addin.GraphicalAids
{
    public interface IGraphicalAids
    {
        /// <summary>
        ///     Clear drawing layer created for the element.
        /// </summary>
        void Clear();

        /// <summary>
        ///     Draws an arc with center at start point and perpendicular to the Left plane.
        /// </summary>
        /// <param name="plane"> Plane in which the arc graphics are drawn. </param>
        /// <param name="startAngle"> The angle at which the arc graphics begin. </param>
        /// <param name="endAngle"> The angle at which the arc graphics end. </param>
        /// <param name="radius"> The arc's radius. </param>
        /// <param name="antiClockwise"> For mathemathically positive orientation, set this to true. </param>
        void DrawArc(IOrientedPlane plane, double startAngle, double endAngle, double radius, bool antiClockwise);

        /// <summary>
        ///     Draws an arc from start to end point through a third point.
        /// </summary>
        /// <param name="start"> Start point of the arc. </param>
        /// <param name="end"> End point of the arc. </param>
        /// <param name="through"> Point the arc runs through. </param>
        void DrawArc(IPosition start, IPosition end, IPosition through);

        /// <summary>
        ///     Draws an arrow from a starting point with a length and direction.
        /// </summary>
        /// <param name="start"> Start point of the arrow. </param>
        /// <param name="direction"> Direction of the arrow. </param>
        /// <param name="length"> Total length of the arrow. </param>
        /// <param name="headProportion">
        ///     The proportion of the head
        ///     (the starting edge of the arrow head is chosen).
        /// </param>
        void DrawArrow(IPosition start, IDirection direction, double length, double headProportion);

        /// <summary>
        ///     Draws a rectangular box.
        /// </summary>
        /// <param name="center"> Position of the boxes center. </param>
        /// <param name="orientation"> Orientation of the box. </param>
        /// <param name="xlen"> Box length on the X-axis. </param>
        /// <param name="ylen"> Box length on the Y-axis. </param>
        /// <param name="zlen"> Box length on the Z-axis. </param>
        /// <param name="fill"> Filled box if true, else output the graphics layer for the box. </param>
        void DrawBox(IPosition center, IOrientation orientation, double xlen, double ylen, double zlen, bool fill);

        /// <summary>
        ///     Draws a filled cylinder.
        /// </summary>
        /// <param name="center"> Position of the boxes center. </param>
        /// <param name="orientation"> Orientation of the cylinder with Z axis as length axis. </param>
        /// <param name="diameter"> Cylinder diameter. </param>
        /// <param name="height"> Cylinder height. </param>
        void DrawFilledCylinder(IPosition center, IOrientation orientation, double diameter, double height);

        /// <summary>
        ///     Draws a solid sphere.
        /// </summary>
        /// <param name="center"> Position of the sphere's center. </param>
        /// <param name="diameter"> Diameter of the sphere. </param>
        void DrawFilledSphere(IPosition center, double diameter);

        /// <summary>
        ///     Draws a line through the start and end points.
        /// </summary>
        /// <param name="start"> Position where the line should start. </param>
        /// <param name="end"> Position where the line should end. </param>
        void DrawLine(IPosition start, IPosition end);

        /// <summary>
        ///     Draws a text at the given position with the given orientation.
        /// </summary>
        /// <param name="position"> Position of the text. </param>
        /// <param name="orientation"> Orientation of the text. </param>
        /// <param name="text"> Text like numbers to be shown. </param>
        /// <param name="fontSize"> Size of the font. </param>
        void DrawText(IPosition position, IOrientation orientation, string text, double fontSize);

        /// <summary>
        /// Flushes the graphics graph on the screen.
        /// </summary>
        void Flush();
    }
}
