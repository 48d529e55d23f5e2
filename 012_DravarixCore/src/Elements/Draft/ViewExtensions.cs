using Dravarix.Base.Geometry;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    /// Extensions for <see cref="IView"/> instances.
    /// </summary>
    public static class ViewExtensions
    {
        /// <summary>
        /// Transforms a model position to sheet coordinates.
        /// </summary>
        /// <param name="view">my view instance.</param>
        /// <param name="position">the model position.</param>
        /// <returns>the corresponding position in sheet coordinates.</returns>
        public static IXYPosition TransformToSheetXY(this IView view, IPosition position)
        {
            var planarPosition = view.ThroughPosition.AsOrientedPlane(view.CameraOrientation).NearestOffsetTo(position);
            var scale = view.Scale;
            var center = view.Bounds.Center;
            return XYPositionExtensions.Create(planarPosition.X * scale + center.X, planarPosition.Y * scale + center.Y);
        }
    }
}
