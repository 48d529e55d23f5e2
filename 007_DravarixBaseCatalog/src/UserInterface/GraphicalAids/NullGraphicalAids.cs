/*
 * Implements IGraphicalAids as a target that draws nothing. Clear and Flush are empty. Every
 * drawing method only checks its arguments and then returns. Null references throw
 * ArgumentNullException, and non-positive sizes throw ArgumentOutOfRangeException. As a result,
 * callers still fail on bad input even though nothing is drawn. The checks run in parameter order,
 * so the first bad argument is the one reported.
 */
using System;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.UserInterface.GraphicalAids
{
    /// <summary>
    /// Implementation of null object. It does not perform any drawing.
    /// </summary>
    public class NullGraphicalAids : IGraphicalAids
    {
        /// <inheritdoc />
        public void Clear()
        {
        }

        /// <inheritdoc />
        public void DrawArc(IOrientedPlane plane, double startAngle, double endAngle, double radius, bool antiClockwise)
        {
            if (plane == null)
                throw new ArgumentNullException(nameof(plane));
            // Zero counts as out of range. The angles and the antiClockwise flag are not checked,
            // so any start and end angle passes.
            if (radius <= 0)
                throw new ArgumentOutOfRangeException(nameof(radius));
        }

        /// <inheritdoc />
        public void DrawArc(IPosition start, IPosition end, IPosition through)
        {
            if (start == null)
                throw new ArgumentNullException(nameof(start));
            if (end == null)
                throw new ArgumentNullException(nameof(end));
            // Only nulls are rejected. Three identical or collinear points pass.
            if (through == null)
                throw new ArgumentNullException(nameof(through));
        }

        /// <inheritdoc />
        public void DrawArrow(IPosition start, IDirection direction, double length, double headProportion)
        {
            if (start == null)
                throw new ArgumentNullException(nameof(start));
            if (direction == null)
                throw new ArgumentNullException(nameof(direction));
            // A zero length throws. In contrast, zero is accepted for headProportion below.
            if (length <= 0)
                throw new ArgumentOutOfRangeException(nameof(length));
            // The closed range 0 to 1 is allowed. For example, 0 and 1 pass, while 1.5 or -0.1
            // throw.
            if (headProportion < 0 || headProportion > 1)
                throw new ArgumentOutOfRangeException(nameof(headProportion));
        }

        /// <inheritdoc />
        public void DrawBox(IPosition center, IOrientation orientation, double xlen, double ylen, double zlen,
            bool fill = true)
        {
            // fill is not checked. A null center is reported before a null orientation.
            if (center == null)
                throw new ArgumentNullException(nameof(center));
            if (orientation == null)
                throw new ArgumentNullException(nameof(orientation));
            // Each length must be strictly positive. A box with xlen 0 throws even when ylen and
            // zlen are valid.
            if (xlen <= 0)
                throw new ArgumentOutOfRangeException(nameof(xlen));
            if (ylen <= 0)
                throw new ArgumentOutOfRangeException(nameof(ylen));
            if (zlen <= 0)
                throw new ArgumentOutOfRangeException(nameof(zlen));
        }

        /// <inheritdoc />
        public void DrawFilledCylinder(IPosition center, IOrientation orientation, double diameter, double height)
        {
            if (center == null)
                throw new ArgumentNullException(nameof(center));
            if (orientation == null)
                throw new ArgumentNullException(nameof(orientation));
            // Diameter and height must both be greater than zero.
            if (diameter <= 0)
                throw new ArgumentOutOfRangeException(nameof(diameter));
            if (height <= 0)
                throw new ArgumentOutOfRangeException(nameof(height));
        }

        /// <inheritdoc />
        public void DrawFilledSphere(IPosition center, double diameter)
        {
            if (center == null)
                throw new ArgumentNullException(nameof(center));
            // A zero diameter throws, the same rule as for the cylinder.
            if (diameter <= 0)
                throw new ArgumentOutOfRangeException(nameof(diameter));
        }

        /// <inheritdoc />
        public void DrawLine(IPosition start, IPosition end)
        {
            // Both endpoints must be non-null. Equal start and end points are not rejected.
            if (start == null)
                throw new ArgumentNullException(nameof(start));
            if (end == null)
                throw new ArgumentNullException(nameof(end));
        }

        /// <inheritdoc />
        public void DrawText(IPosition position, string text)
        {
            if (position == null)
                throw new ArgumentNullException(nameof(position));
            // Only null text throws. An empty string passes.
            if (text == null)
                throw new ArgumentNullException(nameof(text));
        }

        /// <inheritdoc />
        public void Flush()
        {
        }
    }
}
