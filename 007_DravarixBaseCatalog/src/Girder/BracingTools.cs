using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.Misc;

namespace Dravarix.Base.Catalog.Girder
{
    /// <summary>
    /// Helper methods for geometric calculations in the case of bracings.
    /// </summary>
    public static class BracingTools
    {
        private static SimpleRange[] GetCombinedRanges(IConnectionData majorData, IConnectionData otherData)
        {
            var majorPlane = new Plane(majorData.PositionOnOwning, majorData.OwningPlaneNormal);
            var otherPlane = new Plane(otherData.PositionOnOwning, otherData.OwningPlaneNormal);

            const int decimalDigits = 0;
            var majorMinAngle = System.Math.Round(majorData.RequiredAngleOrNull?.Range[0] ?? 0, decimalDigits);
            var majorMaxAngle = System.Math.Round(majorData.RequiredAngleOrNull?.Range[1] ?? 180, decimalDigits);
            var otherMinAngle = System.Math.Round(otherData.RequiredAngleOrNull?.Range[0] ?? 0, decimalDigits);
            var otherMaxAngle = System.Math.Round(otherData.RequiredAngleOrNull?.Range[1] ?? 180, decimalDigits);

            double totalAngle;
            if (majorPlane.NormalDirection.IsAlmostSameOrOpposite(otherPlane.NormalDirection, 0.5))
            {
                // parallel....
                return new[]
                {
                    new SimpleRange(System.Math.Min(majorMinAngle, majorMaxAngle), System.Math.Max(majorMinAngle, majorMaxAngle)),
                    new SimpleRange(System.Math.Min(otherMinAngle, otherMaxAngle), System.Math.Max(otherMinAngle, otherMaxAngle)),
                    new SimpleRange(0, 0)
                };
            }

            const int digits = 4;
            totalAngle = System.Math.Round(180 - majorPlane.NormalDirection.Angle(otherPlane.NormalDirection, 1), digits);
            var complementaryAngle = 180 - totalAngle;

            return new[]
            {
                new SimpleRange(
                    System.Math.Min(System.Math.Max(majorMinAngle, complementaryAngle - otherMaxAngle), majorMaxAngle),
                    System.Math.Max(System.Math.Min(majorMaxAngle, complementaryAngle - otherMinAngle), majorMinAngle)),
                new SimpleRange(
                    System.Math.Min(System.Math.Max(otherMinAngle, complementaryAngle - majorMaxAngle), otherMaxAngle),
                    System.Math.Max(System.Math.Min(otherMaxAngle, complementaryAngle - majorMinAngle), otherMinAngle)),
                new SimpleRange(totalAngle, totalAngle)
            };
        }

        /// <summary>
        /// Determines whether the connection data is referring to a bracing.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>
        ///   <c>true</c> if the specified data is connecting steelwork and the bracing; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsBracing(this IConnectionData data)
        {
            if (data == null)
            {
                return false;
            }
            return data.Side.IsPartlyIn(ConnectionSide.Bracing);
        }

        /// <summary>
        /// Gets the start angle of a valid bracing to prefered start angle.
        /// </summary>
        /// <param name="preferedStartAngle">The prefered start angle.</param>
        /// <param name="startData">The start data.</param>
        /// <param name="endData">The end data.</param>
        /// <returns>the start angle that matches all requirements and that is the closest to the prefered</returns>
        public static double GetValidStartAngleByPreferedStartAngle(double preferedStartAngle, IConnectionData startData, IConnectionData endData)
        {
            if (IsBracing(startData) && IsBracing(endData))
            {
                return GetCombinedRanges(startData, endData)[0]
                    .GetWithin(preferedStartAngle);
            }
            return preferedStartAngle;
        }

        /// <summary>
        /// Gets the start angle of a valid bracing to prefered end angle.
        /// </summary>
        /// <param name="preferedEndAngle">The prefered end angle.</param>
        /// <param name="startData">The start data.</param>
        /// <param name="endData">The end data.</param>
        /// <returns>the start angle that matches all requirements and that is the closest to the prefered</returns>
        public static double GetValidStartAngleByPreferedEndAngle(double preferedEndAngle, IConnectionData startData, IConnectionData endData)
        {
            if (IsBracing(startData) && IsBracing(endData))
            {
                var ranges = GetCombinedRanges(startData, endData);
                var validEndAngle = ranges[1].GetWithin(preferedEndAngle);
                var totalAngle = ranges[2].From;
                return 180 - validEndAngle - totalAngle;
            }
            return preferedEndAngle;
        }

        /// <summary>
        /// Gets a valid length of the section.
        /// </summary>
        /// <param name="preferedLength">The prefered length.</param>
        /// <param name="startData">The start data.</param>
        /// <param name="endData">The end data.</param>
        /// <returns>the length that is valid for section between start and end data</returns>
        public static double GetValidLength(double preferedLength, IConnectionData startData, IConnectionData endData)
        {
            return preferedLength;
        }

        /// <summary>
        /// Gets the start and end of bracing section.
        /// </summary>
        /// <param name="startData">The start data.</param>
        /// <param name="endData">The end data.</param>
        /// <param name="bracingAnchor">The bracing anchor.</param>
        /// <param name="desiredStartAngle">The desired angle between the section between the anchor and the start data and the original major line.</param>
        /// <param name="desiredLength">The desired length.</param>
        /// <returns>the start and end position of the bracing section, or <c>null</c> if solution is infeasible</returns>
        public static IPosition[] GetStartAndEndOfBracingSection(IConnectionData startData, IConnectionData endData, IPosition bracingAnchor, double desiredStartAngle, double desiredLength)
        {
            var startPlane = new Plane(startData.PositionOnOwning, startData.OwningPlaneNormal);
            var endPlane = new Plane(endData.PositionOnOwning, endData.OwningPlaneNormal);
            var parallel = startPlane.NormalDirection.IsAlmostSameOrOpposite(endPlane.NormalDirection, 0.5);

            var startAngle = desiredStartAngle;
            const int decimalDigits = 4;
            var totalAngle = parallel ? 0 : System.Math.Round(180 - startPlane.NormalDirection.Angle(endPlane.NormalDirection, 1), decimalDigits);
            var endAngle = 180 - totalAngle - startAngle;

            const double r = System.Math.PI / 180;
            var startFeed = startData.PreBracingFeed;
            var startOffset = startData.PostBracingFeed;
            var startAttachedAdded = System.Math.Cos(startAngle * r) * startData.AttachedProfileDepth / 2;
            var startLocalHingeHeight = System.Math.Cos(startAngle * r) * startData.BracingHingeHeight;
            if (startData.BracingHingeHeight > 0)
            {
                startOffset += startAttachedAdded - startLocalHingeHeight;
            }
            var endFeed = endData.PreBracingFeed;
            var endOffset = endData.PostBracingFeed;
            var endAttachedAdded = System.Math.Cos(endAngle * r) * endData.AttachedProfileDepth / 2;
            var endLocalHingeHeight = System.Math.Cos(endAngle * r) * endData.BracingHingeHeight;
            if (endData.BracingHingeHeight > 0)
            {
                endOffset += endAttachedAdded - endLocalHingeHeight;
            }

            var shiftedStartPlane = startPlane
                .Shift(startOffset + System.Math.Cos((startAngle - 90) * r) * startFeed);
            var shiftedEndPlane = endPlane
                .Shift(endOffset + System.Math.Cos((endAngle - 90) * r) * endFeed);

            var majorPlane = new Plane(bracingAnchor, startPlane.NormalDirection, GetSecondDirection(startPlane.NormalDirection, startData, endData));

            var startCenteredLine = new UnboundedLine(shiftedStartPlane.NearestPointTo(bracingAnchor), majorPlane.NormalDirection.Orthogonal(shiftedStartPlane.NormalDirection));

            IPosition startPosition;
            IPosition endPosition;

            if (parallel)
            {
                startPosition = startCenteredLine.NearestPointTo(startData.Attached.GetNeutralStart());
                endPosition = startPosition.AsUnboundedLine(startCenteredLine.Direction.RotateTowards(shiftedStartPlane.NormalDirection, startAngle)).IntersectionOrNull(shiftedEndPlane);
                return new[] { startPosition, endPosition };
            }

            var endCenteredLine = new UnboundedLine(shiftedEndPlane.NearestPointTo(bracingAnchor), majorPlane.NormalDirection.Orthogonal(shiftedEndPlane.NormalDirection.Opposite()));

            var trueLength = desiredLength;
            var toStart = trueLength * System.Math.Sin(endAngle * r) / System.Math.Sin(totalAngle * r);
            var toEnd = trueLength * System.Math.Sin(startAngle * r) / System.Math.Sin(totalAngle * r);

            startPosition = startCenteredLine.IntersectionOrNull(shiftedEndPlane).Offset(startCenteredLine.Direction, toStart);
            endPosition = endCenteredLine.IntersectionOrNull(shiftedStartPlane).Offset(endCenteredLine.Direction, toEnd);

            return new[] { startPosition, endPosition };
        }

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
