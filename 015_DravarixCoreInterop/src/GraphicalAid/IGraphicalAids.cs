using Dravarix.Base.Geometry;

namespace Dravarix.Core.Interop.GraphicalAid
{
    public interface IGraphicalAids
    {
        void Clear();

        void DrawArc(IOrientedPlane plane, double startAngle, double endAngle, double radius, bool antiClockwise);

        void DrawArc(IPosition start, IPosition end, IPosition through);

        void DrawArrow(IPosition start, IDirection direction, double length, double headProportion);

        void DrawBox(IPosition center, IOrientation orientation, double xlen, double ylen, double zlen, bool fill = true);

        void DrawFilledCylinder(IPosition center, IOrientation orientation, double diameter, double height);

        void DrawFilledSphere(IPosition center, double diameter);

        void DrawLine(IPosition start, IPosition end);

        void DrawText(IPosition position, string text);

        /// <summary>
        /// In DeferredGraphicalAids, this call may raise FlushDeferred instead of flushing.
        /// </summary>
        void Flush();
    }
}
