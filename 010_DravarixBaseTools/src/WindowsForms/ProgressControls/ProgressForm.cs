/*
 * Runs an operation's steps one after another on the calling thread inside a small owned dialog,
 * then closes the dialog. Before each step it shows that step's caption and the share of the
 * summed weights already done. OnCancelButtonClick sets a flag that is checked before each step,
 * so a step that is running always finishes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Addin;
using Dravarix.Base.Tools.WindowsForms.ProgressControls;

namespace Dravarix.Core.Interop.WindowsForms.ProgressControls
{
    public partial class ProgressForm : Form
    {
        public static void Run(IEnumerable<IStep> steps, string title = null) => Run(new SimpleOperation(steps, title));

        public static TResult Run<TResult>(IOperation<TResult> operation)
        {
            Run((IOperation)operation);
            // Returns whatever Result holds once the steps have finished or stopped.
            return operation.Result;
        }

        public static void Run(IOperation operation)
        {
            var form = new ProgressForm(operation.Steps);
            form.Text = operation.Title;
            form.Show(AddinConfiguration.GetMainWindow());
            form.Execute();
            form.Close();
        }

        private ICollection<IStep> Steps { get; }
        private bool Cancelled { get; set; }
        private bool Completed { get; set; }

        private ProgressForm(ICollection<IStep> steps)
        {
            this.Steps = steps ?? throw new ArgumentNullException(nameof(steps));
            this.InitializeComponent();
            this.Cancelled = false;
            this.Completed = false;
        }

        private void OnShown(object sender, EventArgs e)
        {
            if (this.Owner != null) this.Icon = this.Owner.Icon;
        }

        private void Execute()
        {
            // Example: weights 1 and 3 report 0% before the first step, 25% before the second and
            // 100% at the end. An empty list skips the loop and goes straight to 100%.
            int totalWeight = this.Steps.Sum(s => s.Weight);
            int processed = 0;
            foreach (var step in this.Steps)
            {
                if (this.Cancelled) return;
                this.ReportProgress(100d * processed / totalWeight, step.Caption);
                step.Run();
                processed += step.Weight;
            }
            this.Completed = true;
            this.ReportProgress(100, "Completed");
        }

        private void ReportProgress(double progress, string stepDescription)
        {
            this.SuspendLayout();
            this.ProgressBar.Value = (int)Math.Round(progress);
            this.StepLabel.Text = stepDescription + "...";
            this.ResumeLayout(true);
            // Refresh paints the dialog at once, because the steps run inside the same call as
            // Show and give the message loop no turn.
            this.Refresh();
        }

        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            this.Cancelled = true;
            this.Close();
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // After completion, the Close call in Run keeps the "Completed" label; any earlier
            // close shows "Cancelling..." instead.
            if (this.Completed) return;
            this.StepLabel.Text = "Cancelling...";
        }
    }
}
