using System;
using System.Windows.Forms;
using Dravarix.Base.Addin.UserInterface;

namespace Dravarix.Base.Addin.WindowsForms
{
    /// <summary>
    ///     The main panel of a tool's form.
    /// </summary>
    public class DravarixToolControl : DravarixUserControl
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!this.InDesignMode() && ParentForm != null)
            {
                ParentForm.FormClosed += OnFormClosed;
            }
        }

        /// <summary>
        ///     Stores the tool's settings after its form is closed.
        /// </summary>
        public virtual void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                if (AddinFeatures.StoringEnabled && this is IStorableTool storableTool)
                {
                    storableTool.GetToolConfig().Save();
                }
            });
        }
    }
}
