/*
 * Base form for PML-hosted tools: outside the designer its constructor runs the first-load actions
 * and a converter update, on display it appends the addin version to the caption, and the
 * title-bar help button opens the help file.
 */
using System;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.PmlNet;
using Dravarix.Core.App;
using Dravarix.Core.Elements.Admin;
using Dravarix.Core.Setup;
using System.Windows.Forms;

namespace Dravarix.Core.Interop.WindowsForms
{
    public class PmlForm : Form
    {
        public DravarixToolControl MainControl;

        public PmlForm()
        {
            // Handlers are attached before the design-mode check, so each handler repeats that
            // check itself.
            this.Shown += OnFormShown;
            this.HelpButtonClicked += OnHelpButtonClicked;

            if (this.InDesignMode())
            {
                return;
            }

            FirstFormLoadActions.Perform();
            PmlConverter.Update();
        }

        private string HelpChapter { get; }

        private void OnFormShown(object sender, EventArgs e)
        {
            if (this.InDesignMode())
            {
                return;
            }

            // Any earlier suffix is cut at the character before the first parenthesis, e.g. "Pipe
            // Tool (old)" becomes "Pipe Tool", which then gets " (" plus the current version and
            // ")".
            var curText = Text.Contains("(") ? Text.Substring(0, this.Text.IndexOf('(') - 1) : this.Text;
            Text = curText + " (" + DravarixAddin.Version + ")";
        }

        private void OnHelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
                                                     {
                                                         if (string.IsNullOrEmpty(HelpChapter))
                                                         {
                                                             System.Diagnostics.Process.Start(AddinFeatures.HelpFilePath);
                                                         }
                                                         else
                                                         {
                                                             // With a chapter set, the file opens with an /A
                                                             // argument naming a destination, e.g. chapter Setup
                                                             // gives /A "nameddest=Setup".
                                                             System.Diagnostics.Process.Start(AddinFeatures.HelpFilePath, "/A \"nameddest=" + HelpChapter + "\"");
                                                         }
                                                     }, "Unhandled Exception");
        }
    }
}
