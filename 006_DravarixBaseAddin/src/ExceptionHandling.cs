using System;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Addin
{
    /// <summary>
    ///     Runs user actions so that a failure is shown by the configured error handler instead of ending the tool.
    /// </summary>
    public static class ExceptionHandling
    {
        public static void WarnAndIgnoreException(Action body)
        {
            WarnAndIgnoreException(body, "Unhandled Exception");
        }

        public static void WarnAndIgnoreException(Action body, string message)
        {
            try
            {
                body();
            }
            catch (Exception ex)
            {
                StartupWarnings.ShowIfAnyAndClear();

                AddinConfiguration.ErrorHandlerField.Show(message, ex);
            }
        }

        /// <summary>
        ///     Sets an undo mark before the body changes the model.
        /// </summary>
        public static void WarnAndIgnoreExceptionWithUndo(Action body)
        {
            WarnAndIgnoreException(() =>
            {
                AddinConfiguration.SetUndoMark();
                body();
            });
        }
    }
}
