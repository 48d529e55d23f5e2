/*
 * Declares the drawing operations for graphical aids in the 3D view, which StyledGraphicalAids
 * implements by queuing command strings.
 */
namespace Dravarix.Core.Interop.Design
{
    using Dravarix.Core.Exceptions;
    using Dravarix.Core.Geometry;

    public interface IGraphicalAids
    {
        void Clear();
        void DrawArc(IOrientedPlane plane, double startAngle, double endAngle, double radius, bool antiClockwise);
        void DrawArrow(IPosition start, IDirection direction, double length, double headProportion);
        void DrawFilledBox(IPosition center, IOrientation orientation, double xlen, double ylen, double zlen);
        void DrawFilledCylinder(IPosition center, IOrientation orientation, double diameter, double height);
        void DrawFilledSphere(IPosition center, double diameter);
        void DrawLine(IPosition start, IPosition end);
        void DrawText(IPosition position, string text);
        /// <summary>
        /// In StyledGraphicalAids, draw and Clear calls only queue commands; Flush runs them as one
        /// batch and empties the queue even when the batch throws.
        /// </summary>
        void Flush();
    }

}
