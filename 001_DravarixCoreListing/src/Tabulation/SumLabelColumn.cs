/*
 * Wraps another column and takes its header, visibility and subtable handling from it. On SumData
 * rows it replaces the content with the resource text for a total or subtotal label. Every other
 * row shows the wrapped column's content, so the label text sits in the same column as the data.
 */
using System.Collections.Generic;
using System;
using Dravarix.Base.Catalog.Listing;

namespace Dravarix.Core.Listing.Tabulation
{
    public class SumLabelColumn(IColumn baseColumn) : IColumn
    {
        private IColumn BaseColumn { get; } = baseColumn;

        public Func<IReportConfig, string> GetHeaderResourceKey => BaseColumn.GetHeaderResourceKey;

        public bool IsRequiredBy(IEnumerable<ISubtable> subtables, IReportConfig reportConfig)
        {
            return BaseColumn.IsRequiredBy(subtables, reportConfig);
        }

        public Cell GetHeader(IReportConfig reportConfig)
        {
            return BaseColumn.GetHeader(reportConfig);
        }

        public void EnterSubtable(ISubtable subtable)
        {
            // Forwarded so that a wrapped column with state still resets for each subtable.
            BaseColumn.EnterSubtable(subtable);
        }

        public Cell GetContent(IRow row, IReportConfig reportConfig)
        {
            if (row is SumData sumData)
            {
                switch (sumData.SumType)
                {
                    case SumType.Total:
                        // The label is looked up through the report config's resources, under
                        // fixed keys for total and subtotal.
                        return new Cell(reportConfig.GetResource("ROW TOTAL"));
                    case SumType.BySource:
                        return new Cell(reportConfig.GetResource("ROW SUBTOTAL"));
                    default:
                        // Any other sum type throws, as in SumColumn.
                        throw new ArgumentOutOfRangeException();
                }
            }
            else
            {
                return BaseColumn.GetContent(row, reportConfig);
            }
        }
    }
}
