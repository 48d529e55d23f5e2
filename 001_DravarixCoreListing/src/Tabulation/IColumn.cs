/*
 * Defines a table column: it decides whether given subtables need it, builds its header cell from
 * a report config, is told when a subtable is entered and gives a content cell for each row.
 */
using System;
using System.Collections.Generic;

namespace Dravarix.Core.Listing.Tabulation
{
    public interface IColumn
    {
        Func<IReportConfig, string> GetHeaderResourceKey { get; }

        bool IsRequiredBy(IEnumerable<ISubtable> subtables, IReportConfig config);

        Cell GetHeader(IReportConfig reportConfig);

        void EnterSubtable(ISubtable subtable);

        Cell GetContent(IRow row, IReportConfig reportConfig);
    }
}
