namespace Dravarix.Core.Exceptions
{
    using System;
    using Aveva.Core.PMLNet;
    using Aveva.Core.Utilities.Messaging;
    using Dravarix.Base.Utils;
    using Dravarix.Base.Addin;

    /// <summary>
    /// Exception handling for PML.NET.
    /// </summary>
    public static class ExceptionHandling
    {
        private static IErrorHandler ErrorHandlerField = new DefaultErrorHandler();

        /// <summary>
        /// An Error handling to be used by the AVW environment and plugin developers.
        /// </summary>
        public static IErrorHandler ErrorHandler
        {
            get
            {
                return ErrorHandlerField;
            }
            set
            {
                ErrorHandlerField = value ?? new DefaultErrorHandler();
            }
        }

        /// <summary>
        /// Handles exceptions on AVEVA-API calls.
        /// </summary>
        /// <param name="body">Statement body to execute.</param>
        /// <exception>PMLNextException for Called by PML Commands.</exception>
        /// <remarks>
        /// See "Aveva.Core.Utilities.Messaging.PdmsPmlRuntimeError". It seems, like
        /// <see cref="PdmsPmlRuntimeError"/> or <see cref="PmlCommandNotFoundError"/>
        /// only works for compiled PML-Macros, for which especially the "Error" attribute is set.
        /// It must be Error 20, of type <see cref="PMLNetException"/> to throw anyway.
        /// See http://eukb.aveva.com/kb/20/KB000020454.html .
        /// </remarks>
        public static void WrapPmlException(Action body)
        {
            try
            {
                body();
            }
            catch (PMLNetException e)
            {
                ErrorHandlerField.Write("Error", e);
                throw;
            }
            catch (PdmsException ex)
            {
                ErrorHandlerField.Write("Error", ex);
                throw CreateException(ex.Error.ModuleNumber, ex.Error.MessageNumber, ex.ToString(), ex);
            }
            catch (Exception ex)
            {
                ErrorHandlerField.Write("Error", ex);
                throw CreateException(1000, 1, ex.ToString(), ex);
            }
        }

        /// <summary>
        /// Handles exceptions on AVEVA-API calls.
        /// </summary>
        /// <typeparam name="T">Return type.</typeparam>
        /// <param name="body">Statement body to execute which will return a <typeparamref name="T"/>.</param>
        /// <returns>Whatever <paramref name="body"/> returns.</returns>
        /// <exception>PMLNextException for Called by PML Commands.</exception>
        /// <remarks>
        /// See "Aveva.Core.Utilities.Messaging.PdmsPmlRuntimeError". It seems, like
        /// <see cref="PdmsPmlRuntimeError"/> or <see cref="PmlCommandNotFoundError"/>
        /// only works for compiled PML-Macros, for which especially the "Error" attribute is set.
        /// It must be Error 20, of type <see cref="PMLNetException"/> to throw anyway.
        /// See http://eukb.aveva.com/kb/20/KB000020454.html .
        /// </remarks>
        public static T WrapPmlException<T>(Func<T> body)
        {
            T value = default(T);
            WrapPmlException(() => value = body());
            return value;
        }

        /// <summary>
        /// Creates an exception for PML to return.
        /// </summary>
        /// <param name="moduleNumber">Number of module that throws the error.</param>
        /// <param name="errorNumber">Number of error for module set in <paramref name="errorNumber"/>.</param>
        /// <param name="message">Message to display.</param>
        /// <param name="innerException">Exception that was handled before.</param>
        /// <returns>A new exception.</returns>
        /// See http://eukb.aveva.com/kb/20/KB000020454.html .
        public static PMLNetException CreateException(int moduleNumber, int errorNumber, string message, Exception innerException)
        {
            var ex = new PMLNetException(moduleNumber, errorNumber, message, innerException);
            return ex;
        }

        internal static bool IsInvalidAttributeError(this PdmsException ex)
        {
            return ex.Error.ModuleNumber == 2
                && ex.Error.MessageNumber == 201;
        }

        internal static bool IsAttributeCalculationError(this PdmsException ex)
        {
            return ex.Error.ModuleNumber == 2
                && ex.Error.MessageNumber == 220;
        }

        /// <summary>
        /// Executes the given body, show a warning message without user interaction if something fails.
        /// </summary>
        /// <param name="body"></param>
        public static void WarnAndIgnoreException(Action body)
        {
            WarnAndIgnoreException(body, "Unhandled Exception");
        }

        /// <summary>
        /// Executes the given body, show a warning with the passed message without user interaction if something fails.
        /// </summary>
        /// <param name="body"></param>
        /// <param name="message"></param>
        public static void WarnAndIgnoreException(Action body, string message)
        {
            try
            {
                body();
            }
            catch (Exception ex)
            {
                Dravarix.Base.Utils.App.StartupWarnings.ShowIfAnyAndClear();

                ErrorHandlerField.Show(message, ex);
            }
        }
    }
}
