/*
 * Writes a report table into a ReportGridView for display on screen. EnterSheet clears the columns
 * and sets the host form's title. VisitHeader then creates one read-only, sortable column per
 * header cell, and each VisitRow adds a read-only row whose cells hold the original Cell objects.
 * Keeping the Cell rather than its text lets the grid later format units and sort numerically. The
 * subtable and leave hooks do nothing.
 */
namespace Dravarix.Core.Listing.Writing
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Dravarix.Core.Listing.Tabulation;

    public class ScreenWriter : IWriter
    {
        public ScreenWriter(IReportConfig reportConfig, ReportGridView gridView)
        {
            this.ReportConfig = reportConfig;
            this.GridView = gridView;
        }

        private IReportConfig ReportConfig { get; }

        private ReportGridView GridView { get; }

        private static DataGridViewContentAlignment ConvertCellAlignment(CellAlignment? align)
        {
            if (!align.HasValue)
            {
                return DataGridViewContentAlignment.NotSet;
            }

            return align switch
            {
                CellAlignment.Left => DataGridViewContentAlignment.MiddleLeft,
                CellAlignment.Center => DataGridViewContentAlignment.MiddleCenter,
                CellAlignment.Right => DataGridViewContentAlignment.MiddleRight,
                _ => DataGridViewContentAlignment.NotSet,
            };
        }

        /// <summary>
        /// Only columns are cleared. The form title takes the long sheet name, and a grid that is
        /// not placed directly on a Form leaves its parent's text unchanged.
        /// </summary>
        public void EnterSheet(string shortName, string longName)
        {
            this.GridView.Columns.Clear();

            if (this.GridView.Parent is Form f)
            {
                f.Text = longName;
            }
        }

        public void PreprocessData(PreparedTabular tabular)
        {
        }

        public void VisitHeader(IList<Cell> cells)
        {
            foreach (var cell in cells)
            {
                var text = (cell.Value as string) ?? cell.Value?.ToString() ?? string.Empty;
                var col = new DataGridViewTextBoxColumn();
                // The description column is found by comparing the header text with the localized
                // resource, so it fills the remaining width only when the header uses exactly that
                // string; all other columns size to their content.
                if (text == this.ReportConfig.GetResource("COLUMN DESCRIPTION"))
                {
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                else
                {
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }

                col.HeaderText = text;
                col.ReadOnly = true;
                // Automatic sorting makes a header click raise SortCompare, which ReportGridView
                // handles.
                col.SortMode = DataGridViewColumnSortMode.Automatic;
                this.GridView.Columns.Add(col);
            }
        }

        public void EnterSubtable(ISubtable subtable)
        {
        }

        public void VisitRows(IList<Cell[]> rows)
        {
            foreach (var row in rows)
            {
                this.VisitRow(row);
            }
        }

        /// <summary>
        /// Cells map to columns by position, so cell i of the row appears under header cell i.
        /// </summary>
        public void VisitRow(IList<Cell> cells)
        {
            var row = new DataGridViewRow();

            foreach (var cell in cells)
            {
                var newCell = new DataGridViewTextBoxCell();
                // A null cell gets NotSet alignment and empty text, and is stored as null.
                newCell.Style.Alignment = ConvertCellAlignment(cell?.Alignment);
                var text = (cell?.Value as string) ?? cell?.Value?.ToString() ?? string.Empty;
                // A leading apostrophe marks literal text: "'0012" is shown as "0012" and stored
                // as a string, so it is neither formatted with a unit nor sorted as a number.
                if (text.StartsWith("'"))
                {
                    newCell.Value = text.Substring(1);
                }
                else
                {
                    // Storing the Cell itself lets ReportGridView format it with its unit and
                    // compare its raw value when sorting.
                    newCell.Value = cell;
                }

                row.Cells.Add(newCell);
            }

            row.ReadOnly = true;
            this.GridView.Rows.Add(row);
        }

        public void LeaveSubtable(ISubtable subtable)
        {
        }

        public void LeaveSheet()
        {
        }

        public void Dispose()
        {
        }
    }
}
