/*
 * Renders a Table for the given records. It groups the records into subtables, picks the required
 * columns, and builds their header cells. When a required column is a SumColumn, it adds sum rows
 * to every subtable. Finally it fills each subtable's cell grid row by row, one cell per required
 * column. The order matters: headers reset the enumeration counters, required columns are chosen
 * before sum rows exist, and each column's EnterSubtable runs before that subtable's rows.
 */
using System.Linq;
using System.Collections.Generic;
using Dravarix.Base.Catalog.Listing;

namespace Dravarix.Core.Listing.Tabulation
{
    public class PreparedTabular
    {
        public PreparedTabular(Table table, ICollection<IData> data, IReportConfig reportConfig)
        {
            this.Table = table;
            this.ReportConfig = reportConfig;

            this.Subtables = new List<ISubtable>();
            // The table's strategy forms the groups, and each group becomes one subtable through
            // the table's factory.
            foreach (var subtableData in table.FilterGroupAndSortForSubtables(data, this.ReportConfig))
            {
                this.Subtables.Add(table.CreateSubtable(table, subtableData, this.ReportConfig));
            }

            // Visibility is decided before sum rows are added, so tests such as
            // HideIfEmptyDefaultColumn see only the data rows.
            this.RequiredColumns = table.Columns
                .Where(c => c.IsRequiredBy(Subtables, this.ReportConfig)).ToList();

            // EnumerationColumn resets its counters in GetHeader, so the headers must be built
            // before any content.
            this.HeaderCells = this.RequiredColumns
                .Select(c => c.GetHeader(this.ReportConfig))
                .ToArray();

            // Sum rows are added only when a required column is itself a SumColumn.
            if (RequiredColumns.Any(c => c is SumColumn))
            {
                foreach (var subtable in Subtables)
                {
                    SubtableDataManipulators.AddSourceSumRows(subtable, this.ReportConfig);
                    SubtableDataManipulators.AddTotalSumRow(subtable, this.ReportConfig);
                }
            }

            foreach (var subtable in Subtables)
            {
                foreach (var column in RequiredColumns)
                {
                    // Resets per-subtable state, such as running sums, counters and the current
                    // table for labels, before the rows are read.
                    column.EnterSubtable(subtable);
                }

                // ToList evaluates the rows in order, and the columns of each row left to right.
                // Running sums and counters therefore depend on the row order, and a sum row sees
                // only the rows above it.
                subtable.Cells = subtable.Rows
                    .Select(r => this.RequiredColumns
                        .Select(c => c.GetContent(r, this.ReportConfig))
                        .ToArray())
                    .ToList();
            }
        }

        public Table Table { get; }
        public IReportConfig ReportConfig { get; }
        public IList<IColumn> RequiredColumns { get; }
        public IList<Cell> HeaderCells { get; }
        public ICollection<ISubtable> Subtables { get; }
    }
}
