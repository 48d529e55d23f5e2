/*
 * Supplies a column that fills only FinalizedData rows through a caller-given function. Its header
 * is the resource text for a key, which may be fixed or chosen from the report config. Setting
 * ForceHide makes the column not required, and subclasses can override the visibility test.
 */
using System.Collections.Generic;
using System;
using Dravarix.Base.Catalog.Listing;

namespace Dravarix.Core.Listing.Tabulation
{
    public class DefaultColumn : IColumn
    {
        public DefaultColumn(string headerResourceKey, Func<FinalizedData, IReportConfig, Cell> getContentFunc)
        {
            this.GetHeaderResourceKey = _ => headerResourceKey;
            this.GetContentFunc = getContentFunc;
        }

        /// <summary>
        /// This constructor lets the header key depend on the report config.
        /// </summary>
        public DefaultColumn(Func<IReportConfig, string> getHeaderResourceKey, Func<FinalizedData, IReportConfig, Cell> getContentFunc)
        {
            this.GetHeaderResourceKey = getHeaderResourceKey;
            this.GetContentFunc = getContentFunc;
        }

        public Func<IReportConfig, string> GetHeaderResourceKey { get; }
        public Func<FinalizedData, IReportConfig, Cell> GetContentFunc { get; }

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

        /// <summary>
        /// Sum, subheader and support rows get an empty cell here. Wrapping columns such as
        /// SumColumn and SumLabelColumn supply the content for sum rows.
        /// </summary>
        public virtual Cell GetContent(IRow row, IReportConfig reportConfig)
        {
            if (row is FinalizedData finalizedData)
            {
                return this.GetContentFunc(finalizedData, reportConfig);
            }

            return new EmptyCell();
        }
    }
}
