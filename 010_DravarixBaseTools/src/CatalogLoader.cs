/*
 * Runs the catalog-loading steps under a progress form and turns the outcome into feedback for the
 * user. A cancellation is shown as a warning, logged and then swallowed, so the caller carries on
 * as if loading had returned. Any other failure is shown as an error, logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dravarix.Base.Tools.WindowsForms.ProgressControls;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Interop.WindowsForms.ProgressControls;

namespace Dravarix.Base.Tools
{
    public static class CatalogLoader
    {
        public static void Run(IEnumerable<IStep> steps)
        {
            try
            {
                // Cancellation is recognised only as an OperationCanceledException escaping from
                // ProgressForm.Run. The steps are passed on unchanged.
                ProgressForm.Run(steps, $"Loading {DravarixAddin.CustomerCaption} Catalog");
            }
            catch (OperationCanceledException)
            {

                MessageBox.Show($"Loading of {DravarixAddin.CustomerCaption} Catalog was cancelled. " +
                                $"Please restart PDMS/E3D to use {DravarixAddin.Name}.", @"Loading cancelled",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                DravarixLog.Warning($"Loading of {DravarixAddin.CustomerCaption} Catalog cancelled.");
            }
            catch
            {
                MessageBox.Show($"Error while loading {DravarixAddin.CustomerCaption} Catalog. Please check " +
                                $"your installation and restart PDMS/E3D to use {DravarixAddin.Name}.", @"Loading failed",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                DravarixLog.Error($"Failure while loading {DravarixAddin.CustomerCaption} Catalog");
                // A bare throw keeps the original stack trace, and the caller gets the exception
                // after the user has already seen the error box.
                throw;
            }
        }
    }
}
