using System.Linq;
using System.Collections.Generic;
using System;
using Dravarix.Base.Catalog.Listing;

namespace Dravarix.Core.Listing.Tabulation
{
    public class Table(string longNameKey, string shortNameKey, Func<ICollection<IData>, IReportConfig, IEnumerable<IGrouping<string, IData>>> filterFilterGroupAndSortForSubtablesFunction, Func<Table, IGrouping<string, IData>, IReportConfig, ISubtable> createAndOrderSubtableFunction)
    {
        public string ShortNameKey { get; } = shortNameKey;

        public string LongNameKey { get; } = longNameKey;

        /// <summary>
        /// Defines, which sub list report columns should be added to this report
        /// </summary>
        public IColumn[] Columns { get; set; }

        /// <summary>
        /// Defines, which sub lists should be created based on the selected datas
        /// </summary>
        public Func<ICollection<IData>, IReportConfig, IEnumerable<IGrouping<string, IData>>> FilterGroupAndSortForSubtables { get; set; } = filterFilterGroupAndSortForSubtablesFunction;

        public Func<Table, IGrouping<string, IData>, IReportConfig, ISubtable> CreateSubtable { get; set; } = createAndOrderSubtableFunction;
    }
}
