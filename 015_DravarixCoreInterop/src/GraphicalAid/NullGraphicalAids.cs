/*
 * Every drawing call here only validates its arguments and draws nothing. A null reference raises
 * ArgumentNullException, and a size that is zero or negative raises ArgumentOutOfRangeException.
 * Nothing is stored, so Clear and Flush have no work.
 */
using System;
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Interop.GraphicalAid
{
    /// <summary>
    /// This class will take the place of graphical aids when no associated database is available,
    ///  and so this implementation does nothing.  It does however serve as an argument checker,
    ///  and might be useful for avoiding lots of conditional code in plugins using graphical aids.
    /// </summary>
    public class NullGraphicalAids : IGraphicalAids
    {
        public void Clear() { }

        /// <summary>
        /// Only the plane and radius are checked. Any start and end angles and either winding are
        /// accepted, and a radius of 0 is rejected.
        /// </summary>
        public void DrawArc(IOrientedPlane plane, double startAngle, double endAngle, double radius, bool antiClockwise)
        {
            if (plane == null) throw new ArgumentNullException("plane");
            if (radius <= 0) throw new ArgumentOutOfRangeException("radius");
        }

        public void DrawArc(IPosition start, IPosition end, IPosition through)
        {
            if (start == null) throw new ArgumentNullException("start");
            if (end == null) throw new ArgumentNullException("end");
            if (through == null) throw new ArgumentNullException("through");
        }

        /// <summary>
        /// headProportion is checked inclusively, so both 0 and 1 pass; 1.01 or -0.1 throw. length
        /// must be strictly positive.
        /// </summary>
        public void DrawArrow(IPosition start, IDirection direction, double length, double headProportion)
        {
            if (start == null) throw new ArgumentNullException("start");
            if (direction == null) throw new ArgumentNullException("direction");
            if (length <= 0) throw new ArgumentOutOfRangeException("length");
            if (headProportion < 0 || headProportion > 1) throw new ArgumentOutOfRangeException("headProportion");
        }

        /// <summary>
        /// fill is accepted but plays no part here, since nothing is drawn.
        /// </summary>
        public void DrawBox(IPosition center, IOrientation orientation, double xlen, double ylen, double zlen, bool fill = true)
        {
            if (center == null) throw new ArgumentNullException("center");
            if (orientation == null) throw new ArgumentNullException("orientation");
            if (xlen <= 0) throw new ArgumentOutOfRangeException("xlen");
            if (ylen <= 0) throw new ArgumentOutOfRangeException("ylen");
            if (zlen <= 0) throw new ArgumentOutOfRangeException("zlen");
        }

        /// <summary>
        /// Both sizes must be above zero; a diameter of 0 throws even with a valid height.
        /// </summary>
        public void DrawFilledCylinder(IPosition center, IOrientation orientation, double diameter, double height)
        {
            if (center == null) throw new ArgumentNullException("center");
            if (orientation == null) throw new ArgumentNullException("orientation");
            if (diameter <= 0) throw new ArgumentOutOfRangeException("diameter");
            if (height <= 0) throw new ArgumentOutOfRangeException("height");
        }

        public void DrawFilledSphere(IPosition center, double diameter)
        {
            if (center == null) throw new ArgumentNullException("center");
            if (diameter <= 0) throw new ArgumentOutOfRangeException("diameter");
        }

        public void DrawLine(IPosition start, IPosition end)
        {
            if (start == null) throw new ArgumentNullException("start");
            if (end == null) throw new ArgumentNullException("end");
        }

        /// <summary>
        /// Only null text is rejected; an empty string passes.
        /// </summary>
        public void DrawText(IPosition position, string text)
        {
            if (position == null) throw new ArgumentNullException("position");
            if (text == null) throw new ArgumentNullException("text");
        }

        public void Flush() { }
    }
}
