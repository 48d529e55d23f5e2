/*
 * Works out the allowed angles and the two end points of a bracing section that runs between two
 * connections. GetCombinedRanges turns each connection's optional required-angle range into three
 * ranges: the start angle, the end angle, and a fixed internal angle taken from the angle between
 * the two owning-plane normals. The public angle methods clamp a preferred angle into these
 * ranges, but only when both connections are bracing. GetStartAndEndOfBracingSection shifts each
 * owning plane by feed and hinge corrections. It then intersects lines of a wall plane through the
 * anchor with those shifted planes to place the section's start and end.
 */
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Geometry;
using Dravarix.Core.Construction.ConnectionPoint;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;
using System;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Construction.Girder
{
    public static class BracingTools
    {
        // ranges: section external angle, girder match angle, section internal angle

        private static SimpleRange[] GetCombinedRanges(IConnectionData majorData, IConnectionData otherData)
        {
            // Only the normals of these planes are used below, to test for parallel normals and to
            // measure the angle between them.
            IPlane majorPlane = new Plane(
                majorData.PositionOnOwning,
                majorData.OwningPlaneNormal
            );

            IPlane otherPlane = new Plane(
                otherData.PositionOnOwning,
                otherData.OwningPlaneNormal
            );


            // A connection with no required angle gets the full range 0 to 180 degrees. The bounds
            // are rounded to whole degrees, and the start bound may come out larger than the end
            // bound.
            double majorStart = Math.Round(majorData.RequiredAngleOrNull?.Range[0] ?? 0);
            double majorEnd = Math.Round(majorData.RequiredAngleOrNull?.Range[1] ?? 180);

            double otherStart = Math.Round(otherData.RequiredAngleOrNull?.Range[0] ?? 0);
            double otherEnd = Math.Round(otherData.RequiredAngleOrNull?.Range[1] ?? 180);

            // With almost parallel or opposite normals, the two angles do not limit each other, so
            // each range is its own required range put in order, and the internal angle is 0.
            if (majorPlane.NormalDirection.IsAlmostSameOrOpposite(otherPlane.NormalDirection, 0.5))
            {
                return new[] {
                    new SimpleRange(Math.Min(majorStart, majorEnd), Math.Max(majorStart, majorEnd)),
                    new SimpleRange(Math.Min(otherStart, otherEnd), Math.Max(otherStart, otherEnd)),
                    new SimpleRange(0, 0)
                };
            }


            // The three angles of the bracing triangle sum to 180, so start plus end must equal
            // remainderAngle. For example, normals 90 degrees apart give internalAngle 90 and
            // remainderAngle 90.
            double internalAngle = Math.Round(180.0 - majorPlane.NormalDirection.Angle(otherPlane.NormalDirection, 1), 4);
            double remainderAngle = 180 - internalAngle;

            // Each range is narrowed so that the partner angle (remainderAngle minus this one)
            // stays in the partner's range. The outer Min/Max keep the bounds within this
            // connection's own range even when the two ranges do not overlap. Example: major
            // 0..180, other 30..60, remainder 90 gives a start range of 30..60.
            return new[] {
                // for startAngle
                new SimpleRange(
                 Math.Min(Math.Max(majorStart, remainderAngle - otherEnd), majorEnd),
                 Math.Max(Math.Min(majorEnd, remainderAngle - otherStart), majorStart)
                ),
                // for endAngle
                new SimpleRange(
                 Math.Min(Math.Max(otherStart, remainderAngle - majorEnd), otherEnd),
                 Math.Max(Math.Min(otherEnd, remainderAngle - majorStart), otherStart)
                ),
                new SimpleRange(internalAngle, internalAngle)
            };
        }

        /// <summary>
        /// True when Side is partly in any of the Left, Front, Right or Back flags; a null
        /// connection counts as not bracing.
        /// </summary>
        public static bool IsBracing(this IConnectionData data)
        {
            if (data == null)
            {
                return false;
            }

            return (data.Side.IsPartlyIn(ConnectionSide.Left | ConnectionSide.Front | ConnectionSide.Right | ConnectionSide.Back));
        }


        /// <summary>
        /// Clamps the preferred start angle into the combined start range. The preferred angle
        /// comes back unchanged unless both connections are bracing.
        /// </summary>
        public static double GetValidStartAngleByPreferedStartAngle(
            double preferedStartAngle,
            IConnectionData startData,
            IConnectionData endData)
        {
            if (!startData.IsBracing() || !endData.IsBracing())
            {
                return preferedStartAngle;
            }

            return GetCombinedRanges(startData, endData)[0].GetWithin(preferedStartAngle);
        }

        /// <summary>
        /// Clamps the end angle into its range and converts it to the matching start angle.
        /// Example: internal 90 and a valid end of 50 give a start of 40. If either connection is
        /// not bracing, the preferred end angle itself is returned.
        /// </summary>
        public static double GetValidStartAngleByPreferedEndAngle(
            double preferedEndAngle,
            IConnectionData startData,
            IConnectionData endData)
        {
            if (!startData.IsBracing() || !endData.IsBracing())
            {
                return preferedEndAngle;
            }

            SimpleRange[] ranges = GetCombinedRanges(startData, endData);

            double validEndAngle = ranges[1].GetWithin(preferedEndAngle);
            double internalAngle = ranges[2].From;

            return 180.0 - validEndAngle - internalAngle;
        }


        public static double GetValidLength(
            double preferedLength,
            IConnectionData startData,
            IConnectionData endData)
        {
            return preferedLength;
        }


        public static IPosition[] GetStartAndEndOfBracingSection(
            IConnectionData startData,
            IConnectionData endData,
            IPosition bracingAnchor,
            double desiredStartAngle,
            double desiredLength)
        {
            IPlane startPlane = new Plane(
                startData.PositionOnOwning,
                startData.OwningPlaneNormal
            );

            IPlane endPlane = new Plane(
                endData.PositionOnOwning,
                endData.OwningPlaneNormal
            );

            // Same parallel test as in GetCombinedRanges; it selects the branch below and sets
            // internalAngle to 0.
            bool hv = startPlane.NormalDirection.IsAlmostSameOrOpposite(endPlane.NormalDirection, 0.5);

            double startAngle = desiredStartAngle; 
            double internalAngle = hv ? 0 : Math.Round(180.0 - startPlane.NormalDirection.Angle(endPlane.NormalDirection, 1), 4);
            double endAngle = 180.0 - internalAngle - startAngle;


            double startFeedPart = startData.PreBracingFeed;
            double startFacePart = startData.PostBracingFeed;

            // Projections of half the attached profile depth and of the hinge height at the start
            // angle. Both are used only when a hinge height is set.
            double startRadius = Math.Cos(startAngle * Math.PI / 180) * startData.AttachedProfileDepth / 2;
            double startHingeHeight = Math.Cos(startAngle * Math.PI / 180) * startData.BracingHingeHeight;

            if (startData.BracingHingeHeight > 0)
            {
                startFacePart = startFacePart + startRadius - startHingeHeight;
            }

            double endFeedPart = endData.PreBracingFeed;
            double endFacePart = endData.PostBracingFeed;

            double endRadius = Math.Cos(endAngle * Math.PI / 180) * endData.AttachedProfileDepth / 2;
            double endHingeHeight = Math.Cos(endAngle * Math.PI / 180) * endData.BracingHingeHeight;

            if (endData.BracingHingeHeight > 0)
            {
                endFacePart = endFacePart + endRadius - endHingeHeight;
            }


            // cos(angle - 90) equals sin(angle), so the full pre-feed applies at 90 degrees and
            // half of it at 30 degrees.
            IPlane startSectionPlane = startPlane.Shift(startFacePart + Math.Cos((startAngle - 90) * Math.PI / 180) * startFeedPart);
            IPlane endSectionPlane = endPlane.Shift(endFacePart + Math.Cos((endAngle - 90) * Math.PI / 180) * endFeedPart);

            // The wall plane passes through the anchor and holds the start normal plus a second
            // direction that is not parallel to it. The section lines below are built in this
            // plane.
            IPlane wallPlane = new Plane(
                bracingAnchor,
                startPlane.NormalDirection,
                        GetSecondDirection(startPlane.NormalDirection, startData, endData)
            );

            // The direction is orthogonal to both the wall normal and the section normal, so the
            // line lies in the wall plane and in the start section plane.
            IUnboundedLine startSectionLine = new UnboundedLine(
                startSectionPlane.NearestPointTo(bracingAnchor),
                wallPlane.NormalDirection.Orthogonal(startSectionPlane.NormalDirection)
            );

            // In the parallel case the start is the attached girder's neutral start projected onto
            // the section line. The end is found by rotating that line by the start angle and
            // meeting the end section plane. desiredLength plays no part in this branch.
            if(hv)
            {
                IPosition startOfGirder = startSectionLine.NearestPointTo(startData.Attached.GetNeutralStart());
                IPosition startOfBracing = startOfGirder.AsUnboundedLine(startSectionLine.Direction.RotateTowards(startSectionPlane.NormalDirection, startAngle)).IntersectionOrNull(endSectionPlane);

                return new IPosition[]
                {
                    startOfGirder,
                    startOfBracing
                };
            }

            IUnboundedLine endSectionLine = new UnboundedLine(
                endSectionPlane.NearestPointTo(bracingAnchor),
                wallPlane.NormalDirection.Orthogonal(endSectionPlane.NormalDirection.Opposite())
            );

            double length = desiredLength;
            // Law of sines: length lies opposite internalAngle. Example: internal 90, start 30,
            // end 60, length 10 gives localLengthStart 8.66 and localLengthEnd 5.
            double localLengthStart = length * Math.Sin((endAngle) * Math.PI / 180) / Math.Sin((internalAngle) * Math.PI / 180);
            double localLengthEnd = length * Math.Sin((startAngle) * Math.PI / 180) / Math.Sin((internalAngle) * Math.PI / 180);

            // Both section lines lie in the wall plane, so each meets the other section plane at
            // the triangle's corner. Each end point is that corner moved along its own line by its
            // side length.
            IPosition start = startSectionLine.IntersectionOrNull(endSectionPlane).Offset(startSectionLine.Direction, localLengthStart);
            IPosition end = endSectionLine.IntersectionOrNull(startSectionPlane).Offset(endSectionLine.Direction, localLengthEnd);

            return new[] { start, end };
        }

        /// <summary>
        /// Returns the first candidate that is not almost parallel or opposite to first. The order
        /// is start normal, end normal, attached direction, start owning Z, end owning Z. Start
        /// owning X is the last resort and is not checked.
        /// </summary>
        private static IDirection GetSecondDirection(IDirection first, IConnectionData startData, IConnectionData endData)
        {
            if (!first.IsAlmostSameOrOpposite(startData.OwningPlaneNormal, 0.5))
            {
                return startData.OwningPlaneNormal;
            }

            if (!first.IsAlmostSameOrOpposite(endData.OwningPlaneNormal, 0.5))
            {
                return endData.OwningPlaneNormal;
            }

            if (!first.IsAlmostSameOrOpposite(startData.Attached.Direction, 0.5))
            {
                return startData.Attached.Direction;
            }

            if (!first.IsAlmostSameOrOpposite(startData.Owning.Orientation.Z, 0.5))
            {
                return startData.Owning.Orientation.Z;
            }

            if (!first.IsAlmostSameOrOpposite(endData.Owning.Orientation.Z, 0.5))
            {
                return endData.Owning.Orientation.Z;
            }

            return startData.Owning.Orientation.X;
        }
    }
}
