/*
 * Opens add-in tool forms from PML by tool identifier and keeps at most one open form per
 * identifier in the shared AppTools.Forms dictionary. A repeat request shows and focuses the
 * existing form. Closing a form removes its entry and disposes it, and when the main window exits
 * every tracked form is closed.
 */
using Dravarix.Base.Addin;
using Dravarix.Base.Utils.App;
using Dravarix.Core.App;
using Dravarix.Core.Exceptions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace Dravarix.Core.PmlNet
{
    [PmlNetCallable]
    public class PmlToolLoader
    {
        /// <summary>
        /// A static constructor runs once, so the exit handler is attached once no matter how many
        /// loaders exist.
        /// </summary>
        static PmlToolLoader()
        {
            AvevaMainForm.Exiting += OnMainFormExiting;
        }

        private static void OnMainFormExiting(object sender, EventArgs e)
        {
            AvevaMainForm.Exiting -= OnMainFormExiting;
            // Copied to an array first, because closing a form raises FormClosed, which removes
            // that form's entry from the dictionary.
            foreach (var form in AppTools.Forms.Values.ToArray())
            {
                form?.Close();
            }
            AppTools.Forms.Clear();
        }

        private static void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            if (!(sender is Form form)) return;

            // Looks the entry up by value; a null key means the form was not tracked.
            var key = AppTools.Forms.FirstOrDefault(kvp => form == kvp.Value).Key;
            if (key != null)
            {
                AppTools.Forms.Remove(key);
            }

            form.Dispose();
        }

        [PmlNetCallable]
        public void Show(string toolId)
        {
            if (!LicenseCheck.CheckAndWarn()) return;

            // The identifier "Manual" is special: it opens the help file instead of a tool.
            if (toolId == "Manual")
            {
                Process.Start(AddinFeatures.HelpFilePath);
                return;
            }

            // String matching is exact and case-sensitive, and the first matching tool wins.
            var tool = AppTools.Tools.FirstOrDefault(t => t.ToolId.Equals(toolId));
            if (tool != null)
            {
                LoadAndShow(tool);
            }
            else
            {
                DravarixLog.Warning($"Cannot find tool »{toolId}«");
            }
        }

        public Form LoadAndShow(IAppTool tool)
        {
            if (!LicenseCheck.CheckAndWarn()) return null;

            if (!tool.IsAvailable())
            {
                return null;
            }

            Form form = null;
            AvevaExceptionHandling.WrapPmlException(() =>
            {
                if (!AppTools.Forms.TryGetValue(tool.ToolId, out form))
                {
                    form = tool.CreateForm(tool.ToolId);
                    form.FormClosed += OnFormClosed;
                    AppTools.Forms[tool.ToolId] = form;

                    // Only a newly created form is shown with the main window as owner; an
                    // existing form is simply shown again.
                    form.Show(AddinConfiguration.GetMainWindow());
                }
                else
                {
                    form.Show();
                }
                form.Focus();
            });

            return form;
        }
    }
}
