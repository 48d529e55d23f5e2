/*
 * Supplies a report column whose cells come from a caller-given function for finalized,
 * enumeration-support and subheader rows. Its header is the report config's resource text for one
 * fixed key, and any other row, such as a sum row, gets an empty cell.
 */
using System.Collections.Generic;
using System;
using Dravarix.Base.Catalog.Listing;

namespace Dravarix.Core.Listing.Tabulation
{
    public class AllRowColumn : IColumn
    {
        public AllRowColumn(string headerResourceKey, Func<IRow, IReportConfig, Cell> getContentFunc)
        {
            this.GetHeaderResourceKey = _ => headerResourceKey;
            this.GetContentFunc = getContentFunc;
        }

        public Func<IReportConfig, string> GetHeaderResourceKey { get; }
        public Func<IRow, IReportConfig, Cell> GetContentFunc { get; }

        public bool ForceHide { get; set; }

        public virtual bool IsRequiredBy(IEnumerable<ISubtable> subtables, IReportConfig reportConfig)
        {
            if (this.ForceHide)
            {
                return false;
            }

            return true;
        }

        public Cell GetHeader(IReportConfig reportConfig)
        {
            return new Cell(reportConfig.GetResource(this.GetHeaderResourceKey(reportConfig)));
        }

        public virtual void EnterSubtable(ISubtable subtable)
        {
        }

        public virtual Cell GetContent(IRow row, IReportConfig reportConfig)
        {
            // Unlike DefaultColumn, subheader and support rows also reach the function, so the
            // function has to handle any of these three row types and not only FinalizedData.
            if (row is FinalizedData or OnlyEnumerationSupportRow or SubheaderRow)
            {
                return this.GetContentFunc(row, reportConfig);
            }

            return new EmptyCell();
        }
    }
}
