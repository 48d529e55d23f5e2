/*
 * Shows a titled list of result entries in an owner-drawn ListBox whose rows can differ in height.
 * FillWith loads the entries; MeasureItem sizes each row from the entry's text wrapped to the list
 * width, and DrawItem draws that same text, both reading it through GetCommentOrNullFromEntry.
 * Choosing an entry passes it to PerformSelectionAction. Every handler runs inside
 * ExceptionHandling.WarnAndIgnoreException, so a failure gives a warning instead of stopping the
 * form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dravarix.Base.Addin.UserInterface
{
    public class ResultsListForm : Form
    {
        public ResultsListForm()
        {
            InitializeComponent();

            // The default returns the entry's ToString(), or null for a null entry, which
            // measuring and drawing turn into an empty string.
            GetCommentOrNullFromEntry = (obj) => (obj?.ToString());

            // A no-op default means a selection never calls a null delegate.
            PerformSelectionAction = (obj) => { };
        }

        public Func<object, string> GetCommentOrNullFromEntry { private get; set; }

        public Action<object> PerformSelectionAction { private get; set; }

        /// <summary>
        /// Row heights come from MeasureItem, which calls GetCommentOrNullFromEntry, so set that
        /// delegate before filling the list.
        /// </summary>
        public void FillWith(string title, object[] results)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                Text = title;

                Results.Items.Clear();
                Results.Items.AddRange(results);
                Results.Refresh();
            }, "Unhandled Exception");
        }

        private void Results_KeyDown(object sender, KeyEventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                // Both Cancel and Escape close the form.
                if (e.KeyCode == Keys.Cancel || e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            }, "Unhandled Exception");
        }

        private void Results_DrawItem(object sender, DrawItemEventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                var lbSender = (ListBox)sender;

                // An index of -1 (no item to draw) gives empty text instead of an out-of-range
                // lookup.
                string GetText() => (e.Index < 0) ? "" : (GetCommentOrNullFromEntry(lbSender.Items[e.Index]) ?? "");

                var text = GetText();

                e.DrawBackground();
                using (var brush = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(text,
                        e.Font,
                        brush,
                        e.Bounds);
                }
            }, "Unhandled Exception");
        }

        private void Results_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                var lbSender = (ListBox)sender;

                string GetText() => (e.Index < 0) ? "" : (GetCommentOrNullFromEntry(lbSender.Items[e.Index]) ?? "");

                var text = GetText();

                // Passing the list width as the layout width makes long text wrap, so the height
                // grows with the line count.
                var size = e.Graphics.MeasureString(text, lbSender.Font, lbSender.Width);

                // The first row gets 5 extra pixels. Example: text 26 pixels high gives a row of
                // 41 for index 0 and 36 for the others.
                var addSpacingToTopItem = (e.Index == 0) ? 15 : 10;

                e.ItemHeight = (int)size.Height + addSpacingToTopItem;

                e.ItemWidth = Width;
            }, "Unhandled Exception");
        }

        private void Results_SelectedValueChanged(object sender, EventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                // An index of -1 (no selection, as after Items.Clear) skips the action.
                if (Results.SelectedIndex > -1)
                {
                    PerformSelectionAction(Results.SelectedItem);
                }
            }, "Unhandled Exception");
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// True if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Results = new ListBox();
            SuspendLayout();
            // 
            // Results
            // 
            Results.Dock = DockStyle.Fill;
            Results.DrawMode = DrawMode.OwnerDrawVariable;
            Results.FormattingEnabled = true;
            Results.Location = new Point(0, 0);
            Results.Name = "Results";
            Results.Size = new Size(400, 200);
            Results.TabIndex = 0;
            Results.DrawItem += Results_DrawItem;
            Results.MeasureItem += Results_MeasureItem;
            Results.SelectedValueChanged += Results_SelectedValueChanged;
            Results.KeyDown += Results_KeyDown;
            // 
            // ResultsListForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(400, 200);
            Controls.Add(Results);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ResultsListForm";
            Text = "ResultsListForm";
            ResumeLayout(false);
        }


        private System.ComponentModel.IContainer components;
        private ListBox Results;

        #endregion
    }
}
