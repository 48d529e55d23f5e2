/*
 * Holds one group of a table: its grouping key, its rows, and a cell grid. The grid starts empty;
 * PreparedTabular fills it with one array per row and one cell per required column.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Listing;

namespace Dravarix.Core.Listing.Tabulation
{
    public class Subtable : ISubtable
    {
        public Subtable(Table table, string groupingKey, IList<IRow> rows, IReportConfig reportConfig)
        {
            this.Table = table;
            this.GroupingKey = groupingKey;
            this.Rows = rows;

            this.Cells = new List<Cell[]>();
            this.ReportConfig = reportConfig;
        }

        public Table Table { get; }
        public string GroupingKey { get; }

        public IList<IRow> Rows { get; set; }
        public IList<Cell[]> Cells { get; set; }
        protected IReportConfig ReportConfig { get; }
    }
}
