/*
 * Runs catalog loading steps inside a progress form titled with the customer name, then reports
 * the outcome to the user and the log. A cancellation shows a warning and returns normally, so the
 * caller goes on without the catalog. Any other exception shows an error, is logged and is
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dravarix.Base.Utils;
using Dravarix.Core.App;
using Dravarix.Core.Interop.WindowsForms.ProgressControls;
using Dravarix.Base.Utils.App;

namespace Dravarix.Core.Arrangement.Catalog
{
    public static class CatalogLoader
    {
        public static void Run(IEnumerable<IStep> steps)
        {
            try
            {
                ProgressForm.Run(steps, "Loading " + Addin.Customer + " Catalog");
            }
            catch (OperationCanceledException)
            {
                MessageBox.Show("Loading of " + Addin.Customer + " Catalog was cancelled. Please restart PDMS/E3D to use " + Addin.Name + ".", "Loading cancelled", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // MessageBox.Show is modal, so this warning is logged only after the user
                // dismisses the dialog.
                DravarixLog.Warning("Loading of " + Addin.Customer + " Catalog cancelled.");
            }
            catch
            {
                MessageBox.Show("Error while loading " + Addin.Customer + " Catalog. Please check your installation and restart PDMS/E3D to use " + Addin.Name + ".", "Loading failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DravarixLog.Error("Failure while loading " + Addin.Customer + " Catalog");
                // A bare throw keeps the original exception and stack trace, so the failure still
                // reaches the caller after the user is told.
                throw;
            }
        }
    }
}
