/*
 * Describes one subtable: its table, grouping key, and settable lists of rows and cell arrays.
 */
using System.Collections.Generic;

namespace Dravarix.Core.Listing.Tabulation
{
    public interface ISubtable
    {
        Table Table { get; }
        string GroupingKey { get; }
        IList<IRow> Rows { get; set; }
        IList<Cell[]> Cells { get; set; }
    }
}
