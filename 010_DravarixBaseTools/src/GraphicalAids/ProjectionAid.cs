/*
 * Draws temporary graphical aids that preview moves and rotations of sections and attachments.
 * RotateAndMoveTransfer supplies the transformation the previews apply, rotating first and then
 * offsetting. The helpers take the centre of the section's bounded centerline as their reference
 * point.
 */
using Dravarix.Base.Addin.GraphicalAids;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using System;
using System.Linq;

namespace Dravarix.Base.Tools.GraphicalAids
{
    public static class ProjectionAid
    {
        public static void ShowTransfer(IAddinSectionElement section, IGraphicalAids aid, ITransfer transfer)
        {
            // The centerline gives both the box centre and its length. Width and depth come from
            // the section itself.
            var line = section.AsBoundedCenterline();
            // The box is drawn at the transformed centre and orientation, so it shows where the
            // section would end up and not where it is now.
            var position = transfer.Transfer(line.GetCenter());
            var orientation = transfer.Transfer(section.GetNeutralOrientation());
            aid.DrawBox(position, orientation, section.Width, line.Length, section.Depth, true);
        }
        public static void ShowMoveDirection(IAddinSectionElement section, IGraphicalAids aid, ITransfer transfer, bool bigArrow)
        {
            var position = section.AsBoundedCenterline().GetCenter();
            // No arrow is drawn when the offset runs along the section axis, whether forwards or
            // backwards. The arrow length is fixed at 400, and its last argument is 0.4 for
            // bigArrow and 0.2 otherwise.
            if (!section.Direction.IsAlmostSameOrOpposite(transfer.OffsetDirection))
            {
                aid.DrawArrow(position, transfer.OffsetDirection, 400, bigArrow ? 0.4 : 0.2);
            }
        }
        public static void ShowRotationDirection(IAddinSectionElement section, IGraphicalAids aid, bool clockwise)
        {
            // The sign picks the turning sense. With width 100, depth 200 and clockwise, length is
            // 800, so rotPos1 lies 800 along X, and rotPos2 lies 400 along Z and then 400 along X.
            // Counter-clockwise gives -800, which mirrors both points in X while keeping +400 in
            // Z.
            var length = 4 * Math.Max(section.Width, section.Depth) * (clockwise ? 1 : -1);
            var orientation = section.PLines.NA.Orientation;
            var position = section.AsBoundedCenterline().GetCenter();
            var rotPos1 = position.Offset(orientation.X, length);
            var rotPos2 = position.Offset(orientation.Z, length.Abs() * 0.5).Offset(orientation.X, length * 0.5);
            aid.DrawArc(position, rotPos1, rotPos2);
            aid.DrawArrow(rotPos1, orientation.Z.Opposite());
        }
        public static void ShowRotationDirection(IAddinAttaElement atta, IGraphicalAids aid)
        {
            // This uses a fixed 600 instead of a size-based length, and draws in the Y-Z plane of
            // the attachment. It places rotPos1 600 along Z and rotPos2 300 along Y and 300 along
            // Z.
            var length = 600;
            var orientation = atta.Orientation;
            var position = atta.Position;
            var rotPos1 = position.Offset(orientation.Z, length);
            var rotPos2 = position.Offset(orientation.Y, (length * 0.5).Abs()).Offset(orientation.Z, length * 0.5);
            aid.DrawArc(position, rotPos1, rotPos2);
            aid.DrawArrow(rotPos1, orientation.Y.Opposite());
        }
    }
    public class RotateAndMoveTransfer : ITransfer
    {
        /// <summary>
        /// There is no offset direction and the distance is 0, so Transfer only rotates.
        /// </summary>
        public RotateAndMoveTransfer(double rotationAngle, IPosition? rotationAnchorOrNull) : this(null, 0, rotationAngle, rotationAnchorOrNull)
        {
        }

        /// <summary>
        /// The position is split into a direction from the origin and a distance. For example,
        /// (300, 400, 0) becomes a distance of 500 along its unit direction.
        /// </summary>
        public RotateAndMoveTransfer(IPosition position, double rotationAngle = 0, IPosition? rotationAnchorOrNull = null) :
            this(Position.Origin.AsDirectionTo(position), Position.Origin.Distance(position), rotationAngle, rotationAnchorOrNull)
        {
        }
        public RotateAndMoveTransfer(IDirection? offsetDirection, double offsetDistance, double rotationAngle = 0, IPosition? rotationAnchorOrNull = null)
        {
            this.OffsetDirection = offsetDirection;
            this.OffsetDistance = offsetDistance;
            this.RotationAngle = rotationAngle;
            this.RotationAnchorOrNull = rotationAnchorOrNull;
        }

        public IDirection? OffsetDirection { get; }
        public double OffsetDistance { get; }
        double RotationAngle { get; }
        IPosition? RotationAnchorOrNull { get; }

        public IPosition Transfer(IPosition origin)
        {
            var position = origin;

            // The position rotates about Up through the anchor only when the angle's magnitude
            // exceeds 0.1 and an anchor is set. Rotation runs before the offset, so the offset
            // direction itself is never rotated.
            if (Math.Abs(this.RotationAngle) > 0.1)
            {
                if (RotationAnchorOrNull is IPosition anchor)
                {
                    position = position.Rotate(Direction.Up, anchor, this.RotationAngle);
                }
            }
            if (this.OffsetDirection != null)
            {
                // Distances of 0.1 or less in magnitude are treated as no move.
                if (Math.Abs(this.OffsetDistance) > 0.1)
                {
                    position = position.Offset(this.OffsetDirection, this.OffsetDistance);
                }
            }
            return position;
        }

        public IOrientation Transfer(IOrientation orientation)
        {
            // The orientation follows the same conditions as the position, including the required
            // anchor. It is rotated about Up alone, so it stays consistent with the transferred
            // position.
            if (Math.Abs(this.RotationAngle) > 0.1)
            {
                if (RotationAnchorOrNull is IPosition anchor)
                {
                    return orientation.Rotate(Direction.Up, this.RotationAngle);
                }
            }
            return orientation;
        }
    }
}
