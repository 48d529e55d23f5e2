using System;
using Dravarix.Base.Addin;

namespace Dravarix.Core.Exceptions
{
    /// <summary>
    /// The default error handler, writing errors to the console.
    /// </summary>
    internal class DefaultErrorHandler : IErrorHandler
    {
        private static string ExceptionToString(Exception ex)
        {
            if (ex is Aveva.Core.PMLNet.PMLNetException)
            {
                return PmlExceptionToString((Aveva.Core.PMLNet.PMLNetException)ex);
            }

            if (ex is Aveva.Core.Utilities.Messaging.PdmsException)
            {
                return PdmsExceptionToString((Aveva.Core.Utilities.Messaging.PdmsException)ex);
            }

            return ex.ToString();
        }

        /// <summary>
        /// Message text for PML.NET exceptions.
        /// </summary>
        /// <param name="ex">Exception.</param>
        /// <returns>Message text of exception.</returns>
        private static string PmlExceptionToString(Aveva.Core.PMLNet.PMLNetException ex)
        {
            string message = ex.ToString();
            if (ex.InnerException is not null)
            {
                message += " ---> " + ExceptionToString(ex.InnerException);
            }

            return message + Environment.NewLine + ex.StackTrace;
        }

        /// <summary>
        /// Message text for PDMS exceptions.
        /// </summary>
        /// <param name="ex">Exception.</param>
        /// <returns>Module number, message number and exception text.</returns>
        private static string PdmsExceptionToString(Aveva.Core.Utilities.Messaging.PdmsException ex)
        {
            return $"({ex.Error?.ModuleNumber}, {ex.Error?.MessageNumber}) {ex}";
        }

        /// <inheritdoc />
        public void Show(string message, Exception e)
        {
            string fullException = ExceptionToString(e);
            Console.WriteLine("{0}: {1}", message, fullException);
            System.Windows.Forms.MessageBox.Show(fullException, message,
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }

        /// <inheritdoc />
        public void Write(string message, Exception e)
        {
            Console.WriteLine("{0}: {1}", message, ExceptionToString(e));
        }
    }
}
