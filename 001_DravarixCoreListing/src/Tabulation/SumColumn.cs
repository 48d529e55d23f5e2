/*
 * Wraps another column and takes its header and visibility from it. It adds up the double values
 * the wrapped column returns. On SumData rows it outputs a subtotal or a total instead, formatted
 * by unit type. The sums reset in each subtable and grow in row order, so every sum row reflects
 * only the rows above it in the same subtable.
 */
using System.Collections.Generic;
using System;
using Dravarix.Base.Catalog.Listing;

namespace Dravarix.Core.Listing.Tabulation
{
    public class SumColumn(IColumn baseColumn, UnitType unitType) : IColumn
    {
        /// <summary>
        /// SubSum covers the rows since the last subtotal row; TotalSum covers every row since the
        /// subtable began.
        /// </summary>
        private double SubSum { get; set; }
        private double TotalSum { get; set; }
        private IColumn BaseColumn { get; } = baseColumn;
        private UnitType UnitType { get; } = unitType;

        public Func<IReportConfig, string> GetHeaderResourceKey => BaseColumn.GetHeaderResourceKey;

        public bool IsRequiredBy(IEnumerable<ISubtable> subtables, IReportConfig reportConfig)
        {
            return BaseColumn.IsRequiredBy(subtables, reportConfig);
        }

        public Cell GetHeader(IReportConfig reportConfig)
        {
            return BaseColumn.GetHeader(reportConfig);
        }

        /// <summary>
        /// Both sums restart here, so a total row covers only its own subtable.
        /// </summary>
        public void EnterSubtable(ISubtable subtable)
        {
            this.SubSum = 0;
            this.TotalSum = 0;
            BaseColumn.EnterSubtable(subtable);
        }

        public Cell GetContent(IRow row, IReportConfig reportConfig)
        {
            if (row is SumData sumData)
            {
                switch (sumData.SumType)
                {
                    case SumType.Total:
                        // The total is reported but not reset. Length and mass use the config's
                        // formats, and any other unit uses one decimal place.
                        return new Cell(this.TotalSum, this.UnitType switch
                        {
                            UnitType.Length => reportConfig.LengthFormat,
                            UnitType.Mass => reportConfig.MassFormat,
                            _ => DoubleUnit.SinglePlace
                        });
                    case SumType.BySource:
                        // Outputs the subtotal and restarts it. Rows of 2.5 and 1.5 followed by a
                        // subtotal give 4; then 3 and a subtotal give 3, and a total row gives 7.
                        double subSum = this.SubSum;
                        this.SubSum = 0;
                        return new Cell(subSum, this.UnitType switch
                        {
                            UnitType.Length => reportConfig.LengthFormat,
                            UnitType.Mass => reportConfig.MassFormat,
                            _ => DoubleUnit.SinglePlace
                        });
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            else
            {
                var cell = BaseColumn.GetContent(row, reportConfig);
                // Only double values are added; int, string and empty cell values are skipped.
                if (cell.Value is double d)
                {
                    this.SubSum += d;
                    this.TotalSum += d;
                }

                return cell;
            }
        }
    }
}
