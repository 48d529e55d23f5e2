/*
 * Derives the height limits of a pipe package and clamps requested pipe heights to them. The
 * constructor merges the states provided by each brick with the package's information states. It
 * then picks a height mode by whether the pipe clearance or the centerline distance mode is
 * present, and reads that mode's minimum, maximum and hanging maximum. Clamping always happens in
 * the mode's own measure, converting by half the outside diameter when the caller asks in the
 * other measure.
 */
using System.Linq;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Core.Arrangement.Combinatorics;
using Dravarix.Core.Arrangement.Pipework;
using Dravarix.Base.Catalog.Pipework;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    public class PipePackageData : IPipePackageData
    {
        public HeightMode HeightMode { get; }

        private double Minimum { get; }
        private double Maximum { get; }
        private double MaximumHanging { get; }


        public PipePackage Package { get; }

        public StateSet AllStates { get; }

        public PipePackageData(PipePackage package)
        {
            Package = package;
            // The package's information states are added as one extra entry, so the checks below
            // see them alongside the brick states.
            AllStates = new StateSet(package.Bricks.Select(b => b.ProvidedStates)
                .Concat(Enumerable.Repeat(package.InformationStates, 1)));

            // Clearance mode is checked first, so it wins if both mode properties are present;
            // with neither, the mode and the limits keep their default values.
            if (AllStates.Contains(PipeSupportProperties.PipeClearanceHeightMode))
            {
                HeightMode = HeightMode.PipeClearance;
                Minimum = AllStates.GetStateOf(PipeSupportProperties.MinimumPipeClearance, double.MinValue);
                Maximum = AllStates.GetStateOf(PipeSupportProperties.MaximumPipeClearance, double.MaxValue);
                // A missing limit falls back to the widest double range, and a missing hanging
                // maximum falls back to the plain maximum.
                MaximumHanging = AllStates.GetStateOf(PipeSupportProperties.MaximumHangingPipeClearance, Maximum);
            }
            else if (AllStates.Contains(PipeSupportProperties.CenterlineDistanceHeightMode))
            {
                HeightMode = HeightMode.CenterDistance;
                Minimum = AllStates.GetStateOf(PipeSupportProperties.MinimumCenterDistance, double.MinValue);
                Maximum = AllStates.GetStateOf(PipeSupportProperties.MaximumCenterDistance, double.MaxValue);
                MaximumHanging = AllStates.GetStateOf(PipeSupportProperties.MaximumHangingCenterDistance, Maximum);
            }
        }

        /// <summary>
        /// In centerline mode the request is converted to a center distance, clamped there and
        /// converted back. Example: preferred clearance 100, half diameter 50, minimum distance
        /// 200: distance 150 is raised to 200, which gives a clearance of 150.
        /// </summary>
        public double GetValidPipeClearance(double preferredPipeClearance, double halfOutsideDiameter,
            bool isHanging)
            => HeightMode == HeightMode.CenterDistance
                ? GetValidCenterDistance(preferredPipeClearance + halfOutsideDiameter,
                    halfOutsideDiameter, isHanging) - halfOutsideDiameter
                : (preferredPipeClearance < Minimum
                    ? Minimum
                    : (isHanging
                        ? preferredPipeClearance > MaximumHanging
                            ? MaximumHanging
                            : preferredPipeClearance
                        : preferredPipeClearance > Maximum
                            ? Maximum
                            : preferredPipeClearance));

        /// <summary>
        /// Mirrors GetValidPipeClearance: the minimum is tested first, then the hanging or the
        /// normal maximum.
        /// </summary>
        private double GetValidCenterDistance(double preferredCenterDistance, double halfOutsideDiameter,
            bool isHanging)
            => HeightMode == HeightMode.PipeClearance
                ? GetValidPipeClearance(preferredCenterDistance - halfOutsideDiameter,
                    halfOutsideDiameter, isHanging) + halfOutsideDiameter
                : (preferredCenterDistance < Minimum
                    ? Minimum
                    : (isHanging
                        ? preferredCenterDistance > MaximumHanging
                            ? MaximumHanging
                            : preferredCenterDistance
                        : preferredCenterDistance > Maximum
                            ? Maximum
                            : preferredCenterDistance));
    }
}
