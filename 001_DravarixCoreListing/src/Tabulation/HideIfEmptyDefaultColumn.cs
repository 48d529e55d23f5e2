/*
 * A default column that is required only when at least one row in any subtable gives non-empty
 * cell text.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using Dravarix.Base.Catalog.Listing;

namespace Dravarix.Core.Listing.Tabulation
{
    public class HideIfEmptyDefaultColumn : DefaultColumn
    {
        public HideIfEmptyDefaultColumn(string headerResourceKey, Func<FinalizedData, IReportConfig, Cell> getContentFunc) : base(headerResourceKey, getContentFunc)
        {
        }

        public HideIfEmptyDefaultColumn(Func<IReportConfig, string> getHeaderResourceKey, Func<FinalizedData, IReportConfig, Cell> getContentFunc) : base(getHeaderResourceKey, getContentFunc)
        {
        }

        public override bool IsRequiredBy(IEnumerable<ISubtable> subtables, IReportConfig reportConfig)
        {
            if (this.ForceHide)
            {
                return false;
            }

            // This test calls GetContent ahead of rendering. Only finalized rows can add text, and
            // sum rows are not yet present when PreparedTabular picks its columns.
            return subtables.Any(s => s.Rows.Any(r => this.GetContent(r, reportConfig) is { } cell && !string.IsNullOrEmpty(cell.Value?.ToString())));
        }
    }
}
