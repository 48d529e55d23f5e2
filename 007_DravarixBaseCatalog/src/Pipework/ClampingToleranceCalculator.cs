/*
 * Computes clamp width tolerances for one clamp range and can widen or narrow them so the range
 * meets its neighbours in an ordered list. A per-range tolerance function supplies the base
 * values. CalculateTolerances picks the pivot's neighbours according to the adjustment mode.
 * TryGetAdjacentBasedTolerance measures the gap between each adjacent pair, and any correction it
 * returns is added to the pivot's own tolerance.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.Pipework
{
    public class ClampingToleranceCalculator
    {
        public const double DEFAULT_PRECISION = 0.01;

        public ClampingToleranceCalculator(double minTolerance, double? maxTolerance = null, AdjustmentMode adjustmentMode = AdjustmentMode.None, double maxGap = 0, double precision = DEFAULT_PRECISION) :
            this(d => new ClampWidthTolerances(minTolerance, maxTolerance), adjustmentMode, maxGap, precision)
        { }
        public ClampingToleranceCalculator(Func<IClampingData, IClampWidthTolerances> getToleranceFunc, AdjustmentMode adjustmentMode = AdjustmentMode.None, double maxGap = 0, double precision = DEFAULT_PRECISION)
        {
            GetTolerance = getToleranceFunc;
            AdjustmentMode = adjustmentMode;
            MaxGap = maxGap;
            Precision = precision;
        }

        private Func<IClampingData, IClampWidthTolerances> GetTolerance { get; }
        private AdjustmentMode AdjustmentMode { get; }
        private double MaxGap { get; }
        private double Precision { get; }

        /// <summary>
        /// The lower neighbour can change only the minimum tolerance, and the upper neighbour only
        /// the maximum.
        /// </summary>
        public IClampWidthTolerances CalculateTolerances<T>(T pivot, IList<T> orderedRanges) where T : IClampingData
        {
            IClampWidthTolerances pivotTolerance = GetTolerance(pivot);
            // If the pivot is not in the list, the problem is logged and the unadjusted tolerance
            // is returned instead of throwing.
            if (!orderedRanges.Contains(pivot))
            {
                DravarixLog.Error($"Ordered ranges do not include {pivot}");
                return pivotTolerance;
            }
            if (AdjustmentMode == AdjustmentMode.None) return pivotTolerance;
            var pivotIndex = orderedRanges.IndexOf(pivot);
            // At either end of the list the missing neighbour stays null, and that side keeps the
            // pivot's own tolerance.
            IClampingData
                lower = AdjustmentMode.IsPartlyIn(AdjustmentMode.AdjustsMin) && pivotIndex > 0 ? (IClampingData)orderedRanges[pivotIndex - 1] : null,
                upper = AdjustmentMode.IsPartlyIn(AdjustmentMode.AdjustMax) && pivotIndex < orderedRanges.Count - 1 ? (IClampingData)orderedRanges[pivotIndex + 1] : null;

            double? clampMinTolerance = null, clampMaxTolerance = null;
            if (lower != null && TryGetAdjacentBasedTolerance(lower, pivot, out double minTolerance)) clampMinTolerance = minTolerance + pivotTolerance.MinClampWidthTolerance;
            if (upper != null && TryGetAdjacentBasedTolerance(pivot, upper, out double maxTolerance)) clampMaxTolerance = maxTolerance + pivotTolerance.MaxClampWidthTolerance;
            return new ClampWidthTolerances(clampMinTolerance ?? pivotTolerance.MinClampWidthTolerance, clampMaxTolerance ?? pivotTolerance.MaxClampWidthTolerance);
        }

        private bool TryGetAdjacentBasedTolerance(IClampingData first, IClampingData second, out double tolerance)
        {
            tolerance = 0;
            var firstTolerance = GetTolerance(first);
            var secondTolerance = GetTolerance(second);
            // The gap runs from the first range's upper reach (max width plus max tolerance) to
            // the second range's lower reach (min width minus min tolerance). For example, a first
            // max of 50 with tolerance 1 and a second min of 53 with tolerance 1 give 52 - 51 = 1.
            var gap = second.CatalogMinClampWidth - secondTolerance.MinClampWidthTolerance - (first.CatalogMaxClampWidth + firstTolerance.MaxClampWidthTolerance);
            // Ranges that touch within precision succeed with a zero correction, so the pivot
            // tolerance is kept unchanged.
            if (Math.Abs(gap) < Precision) return true;
            if (gap < 0 && AdjustmentMode.IsPartlyIn(AdjustmentMode.Shrink))
            {
                // A negative gap means the ranges overlap. The negative correction shrinks the
                // pivot's tolerance and is halved when both sides share it.
                tolerance = AdjustmentMode.IsPartlyIn(AdjustmentMode.ShrinkBoth) ? gap / 2 : gap;
                return true;
            }
            if (gap > 0 && gap <= MaxGap && AdjustmentMode.IsPartlyIn(AdjustmentMode.Extend))
            {
                tolerance = AdjustmentMode.IsPartlyIn(AdjustmentMode.ExtendBoth) ? gap / 2 : gap;
                return true;
            }
            return false;
        }

        public static readonly ClampingToleranceCalculator ZeroTolerances = new ClampingToleranceCalculator(0);
    }
}
