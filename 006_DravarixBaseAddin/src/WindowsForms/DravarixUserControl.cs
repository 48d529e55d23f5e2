/*
 * Gives the add-in's panels a Blocked flag and an empty RefreshControl for subclasses to override,
 * and forwards their actions to DravarixControlExtensions. On load, when storing is enabled and
 * the panel is an IStorableTool, it reads the tool's stored settings.
 */
using System;
using System.Windows.Forms;
using Dravarix.Base.Addin.UserInterface;

namespace Dravarix.Base.Addin.WindowsForms
{
    /// <summary>
    ///     Base of the panels of the add-in: their actions run without re-entry and refresh the panel afterwards.
    /// </summary>
    public class DravarixUserControl : UserControl, IDravarixControl
    {
        public bool Blocked { get; set; }

        /// <summary>
        /// Does nothing here, so a panel that shows values must override it.
        /// </summary>
        public virtual void RefreshControl()
        {
        }

        protected void ExecuteAndRefresh(Action body)
        {
            DravarixControlExtensions.ExecuteAndRefresh(this, body);
        }

        protected void ExecuteWithoutRefreshAndWithoutBlock(Action body)
        {
            DravarixControlExtensions.ExecuteWithoutRefreshAndWithoutBlock(this, body);
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event first, so Load handlers run before the stored
            // settings are read.
            base.OnLoad(e);
            if (AddinFeatures.StoringEnabled && this is IStorableTool storableTool)
            {
                // A missing settings file leaves the current values unchanged, because
                // ToolConfig.Load returns early.
                ExecuteAndRefresh(() => storableTool.GetToolConfig().Load());
            }
        }
    }
}
