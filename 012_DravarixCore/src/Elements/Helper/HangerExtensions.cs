/*
 * Supports hanger assembly. It maps a generic type code to the database element type used to
 * create a hanger component, and connects a hanger member to the member before it. `Connect` takes
 * the previous member's leave point, or the owning hanger's head for the first member. It rotates
 * the member so its chosen arrive point faces back along that point, then positions it, finishes
 * creation and records the arrive and leave point numbers. `ConnectOrientationTo` does the
 * rotation in up to two steps: it aligns the arrive direction, then matches the Y axis of a
 * preceding hanger member.
 */
using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.PPoint;
using Element=Dravarix.Core.Elements.Element;

namespace Dravarix.Core.Elements.Helper
{
    public static class HangerExtensions
    {
        internal static DbElementType GetAvevaElementTypeFor(this string gType)
        {
            // Matching is exact and case-sensitive. "UBOL" gives UBOLT, but "ubol", null or any
            // unlisted code falls to `default` and gives HELEMENT, the same as "HELE".
            switch (gType) {
                case "PCLA":
                    return DbElementTypeInstance.PCLAMP;
                case "PCLI":
                    return DbElementTypeInstance.PCLIP;
                case "PLUG":
                    return DbElementTypeInstance.PLUG;
                case "POST":
                    return DbElementTypeInstance.POST;
                case "SHOE":
                    return DbElementTypeInstance.SHOE;
                case "TRNN":
                    return DbElementTypeInstance.TRNN;
                case "UBOL":
                    return DbElementTypeInstance.UBOLT;
                case "HELE":
                default:
                    return DbElementTypeInstance.HELEMENT;
                case "CLEV":
                    return DbElementTypeInstance.CLEVIS;
                case "EYNT":
                    return DbElementTypeInstance.EYENUT;
                case "EYRD":
                    return DbElementTypeInstance.EYRD;
                case "HNUT":
                    return DbElementTypeInstance.HNUT;
                case "HPIN":
                    return DbElementTypeInstance.HPIN;
                case "HROD":
                    return DbElementTypeInstance.HROD;
                case "RCPL":
                    return DbElementTypeInstance.RCPL;
                case "SNUB":
                    return DbElementTypeInstance.SNUB;
                case "SWBR":
                    return DbElementTypeInstance.SWBR;
                case "TRNB":
                    return DbElementTypeInstance.TRNB;
                case "VSPR":
                    return DbElementTypeInstance.VSPR;
                case "WASH":
                    return DbElementTypeInstance.WASH;
                case "SCLA":
                    return DbElementTypeInstance.SCLAMP;
                case "BBLT":
                    return DbElementTypeInstance.BBOLT;
                case "BWLD":
                    return DbElementTypeInstance.BWLD;
                case "SLUG":
                    return DbElementTypeInstance.SLUG;
                case "SOST":
                    return DbElementTypeInstance.SOST;
                case "SPAC":
                    return DbElementTypeInstance.SPACER;
                case "STLS":
                    return DbElementTypeInstance.STLS;
                case "WPAD":
                    return DbElementTypeInstance.WPAD;
            }
        }
            

        public static void Connect(this IHangerMember hangerMember, int arrivePointNumber)
        {
            // The first member of a hanger has no previous member, so it connects to the owner's
            // head point instead.
            IPPoint previousPoint = hangerMember.PreviousOrNull?.LeavePoint ?? hangerMember.Owner.Head;

            // Orientation is applied before the position is computed, and the p-point positions
            // below are read after the rotation.
            hangerMember.ConnectOrientationTo(previousPoint, arrivePointNumber);

            hangerMember.Position = previousPoint.Position.Offset(
                hangerMember.PPoints[arrivePointNumber].Position,
                hangerMember.PPoints[0].Position);
            
            // Arrive and leave numbers are set after `FinishCreation`, once the member's creation
            // has been completed.
            hangerMember.FinishCreation();
            hangerMember.SetArriveAndLeavePointNumbers(arrivePointNumber);
        }

        private static void ConnectOrientationTo(
            this IHangerMember hangerMember,
            IPPoint previousPoint,
            int arrivePointNumber)
        {
            // Target is the reverse of the previous point's direction, so the two points face each
            // other.
            var arriveDirection = hangerMember.PPoints[arrivePointNumber].Direction;
            var targetDirection = previousPoint.Direction.Opposite();
            
            // directions to control the rotation are chosen in order to avoid most twists for bnew!
            if (arriveDirection.IsAlmostSame(targetDirection) == false) {
                if (arriveDirection.IsAlmostOpposite(targetDirection)) {

                    // The reference frame comes from the head's referenced element when it is
                    // oriented. Otherwise Z is set to the head direction and X to East, or to
                    // North when the head runs east–west, which keeps X off the Z axis.
                    var orientation = (hangerMember.Owner.HeadReference as IOrientedElement)?.Orientation
                                      ?? OrientationFactory.CreateWithZX(
                                          hangerMember.Owner.Head.Direction,
                                          hangerMember.Owner.Head.Direction.IsAlmostSameOrOpposite(Base.Geometry.Direction.East)
                                       ? Base.Geometry.Direction.North : Base.Geometry.Direction.East);

                    // Rotating 180° about an axis lying along the target direction would leave the
                    // arrive direction unchanged, so Z is used instead of X in that case.
                    var centerDirection = orientation.X.IsAlmostSameOrOpposite(targetDirection)
                        ? orientation.Z : orientation.X;
                    hangerMember.Orientation = hangerMember.Orientation.Rotate(centerDirection, 180d);
                } else {
                    // For directions that are neither the same nor opposite, a direct rotation
                    // carries the arrive direction onto the target.
                    hangerMember.Orientation = hangerMember.Orientation.Rotate(arriveDirection, targetDirection);
                }
            }

            // Y alignment applies only between consecutive hanger members. A member connected to
            // the head keeps the Y axis produced by the steps above.
            if (previousPoint.Owner is IHangerMember previousHangerMember) {
                var previousY = previousHangerMember.Orientation.Y;
                var thisY = hangerMember.Orientation.Y;

                if (previousY.IsAlmostSame(thisY) == false) {
                    // The target direction is passed to the rotation as a delegate.
                    hangerMember.Orientation = hangerMember.Orientation.Rotate(thisY, previousY, () => targetDirection);
                }
            }
        }
    }
}
