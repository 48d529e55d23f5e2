using System.Collections.Generic;

namespace Dravarix.Core.Geometry.VolumeBox
{
    /// <summary>
    /// Geometric volume box defined by a box coordinate system and ranges in all directions
    /// </summary>
    public interface IVolumeBox
    {
        /// <summary>
        /// True, if box contains no volume
        /// </summary>
        bool IsEmpty { get; }
        /// <summary>
        /// True, if box contains volume
        /// </summary>
        bool HasVolume { get; }
        /// <summary>
        /// True, if box has bounded ranges in all three directions
        /// </summary>
        bool IsBounded { get; }
        /// <summary>
        /// Returns the width of this box along the given direction.
        /// </summary>
        /// <param name="direction">given direction to measure the width</param>
        /// <returns>width along the given direction</returns>
        double WidthAlong(IDirection direction);
        /// <summary>
        /// Gets the center position of this IVolumeBox in world coordinates
        /// </summary>
        IPosition Center { get; }
        /// <summary>
        /// Gets the orientation of this box
        /// </summary>
        IOrientation Orientation { get; }
        /// <summary>
        /// Gets the list (enumeration) of inward pointing faces of the box:
        /// three planes through the minimum corner with normals along the
        /// box's +X, +Y and +Z directions, followed by three planes through
        /// the maximum corner with normals along -X, -Y and -Z.
        /// </summary>
        IEnumerable<IPlane> InwardPointingFaces { get; }
        /// <summary>
        /// Clones this IVolumeBox object
        /// </summary>
        /// <returns>cloned volume box</returns>
        IVolumeBox Clone();
        /// <summary>
        /// Expands the box by given radii into each direction
        /// relative to the box center in world coordinates
        /// Has no effect if ranges in one or more directions are negative/infinite
        /// </summary>
        /// <param name="rx">radius to expand in the box's X direction</param>
        /// <param name="ry">radius to expand in the box's Y direction</param>
        /// <param name="rz">radius to expand in the box's Z direction</param>
        void ExpandBy(double rx, double ry, double rz);
        /// <summary>
        /// Expands this box just enough that all given world positions
        /// are contained in this box (in its local orientation and adjacent ranges)
        /// </summary>
        /// <param name="worldPositions">given world positions to expand this box to contain</param>
        void ExpandTo(params IPosition[] worldPositions);
        /// <summary>
        /// Expands this box just enough that all other given
        /// boxes are contained in this box
        /// </summary>
        /// <param name="boxes">box(es) to expand to</param>
        void ExpandTo(params IVolumeBox[] boxes);
        /// <summary>
        /// Returns true, if this box contains all the given world positions
        /// (in its local orientation/ranges)
        /// </summary>
        /// <param name="worldPositions">positions to check if in this box</param>
        /// <returns>true, if all given positions are inside this box</returns>
        bool Contains(params IPosition[] worldPositions);
        /// <summary>
        /// Gets the eight corner positions of this box in world coordinates
        /// </summary>
        IEnumerable<IPosition> Corners { get; }
    }
    /// <summary>
    /// Provides useful extensions on IVolumeBox objects
    /// </summary>
    public static class VolumeBoxExtensions
    {
        /// <summary>
        /// Expands the box by given radii into each direction
        /// relative to the box center in world coordinates
        /// Has no effect if ranges in one or more directions are negative/infinite
        /// </summary>
        /// <param name="box">Given volume box</param>
        /// <param name="radius">radius to expand equally into all directions</param>
        public static void ExpandBy(this IVolumeBox box, double radius)
        {
            // Applies the same radius along all three of the box's local axes. For example, a
            // radius of 1 on a 2 x 2 x 2 box gives a 4 x 4 x 4 box with the same centre. A
            // negative radius shrinks the box and can leave it empty, while an empty box stays
            // empty. The radius is not clamped or checked, so NaN bounds make the box count as
            // empty.
            box.ExpandBy(radius, radius, radius);
        }
    }
}
