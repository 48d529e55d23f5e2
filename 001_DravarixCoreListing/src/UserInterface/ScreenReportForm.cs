/*
 * Shows a finished report in a resizable window that holds a read-only grid. Populate binds a
 * ScreenWriter to that grid and passes the table, data and config to TableWriterExecutor.Write,
 * which fills it. The constructor only prepares the empty grid, so Populate must run before the
 * report has any content.
 */
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Core.Listing.Tabulation;
using Dravarix.Core.Listing.Writing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dravarix.Core.Listing.UserInterface
{
    public class ScreenReportForm : Form
    {
        public ScreenReportForm(DravarixUserControl sender)
        {
            InitializeComponent();

            // Takes the icon from the sender's parent form, or null when the control has no parent
            // form yet.
            Icon = sender.ParentForm?.Icon;
        }

        public void Populate(ICollection<IData> datas, IReportConfig reportConfig, Table table)
        {
            IWriter writer = new ScreenWriter(reportConfig, ReportGrid);
            TableWriterExecutor.Write(table, writer, datas, reportConfig);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private ReportGridView ReportGrid;

        /// <summary>
        /// The grid is anchored on all four sides, so it grows with the window. It auto-sizes every
        /// cell and does not let the user add or delete rows.
        /// </summary>
        private void InitializeComponent()
        {
            ReportGrid = new ReportGridView();

            ((System.ComponentModel.ISupportInitialize)ReportGrid).BeginInit();
            SuspendLayout();
            //
            // ReportGrid
            //
            ReportGrid.AllowUserToAddRows = false;
            ReportGrid.AllowUserToDeleteRows = false;
            ReportGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ReportGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            ReportGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            ReportGrid.BackgroundColor = System.Drawing.SystemColors.Control;
            ReportGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            ReportGrid.Location = new System.Drawing.Point(12, 12);
            ReportGrid.Name = "ReportGrid";
            ReportGrid.ReadOnly = true;
            ReportGrid.RowHeadersVisible = false;
            ReportGrid.Size = new System.Drawing.Size(776, 426);
            ReportGrid.TabIndex = 0;
            //
            // ScreenReportForm
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 450);
            Controls.Add(ReportGrid);
            FormBorderStyle = FormBorderStyle.Sizable;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ScreenReportForm";
            Text = "ScreenReportForm";
            ((System.ComponentModel.ISupportInitialize)ReportGrid).EndInit();
            ResumeLayout(false);
        }
    }
}
