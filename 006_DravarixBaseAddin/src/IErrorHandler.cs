using System;

namespace Dravarix.Base.Addin
{
    /// <summary>
    ///     Interface for showing or logging fatal errors internally or on user request.
    /// </summary>
    public interface IErrorHandler
    {
        /// <summary>
        ///     Logs an error as Warning without changing the execution flow of application.
        /// </summary>
        /// <param name="message"> Description of the error. </param>
        /// <param name="e"> Thrown exception that caused the error. </param>
        void Write(string message, Exception e);

        /// <summary>
        ///     Shows an error with a user readable message and the actual exception that caused the error.
        /// </summary>
        /// <param name="message"> Description of the error. </param>
        /// <param name="e"> Thrown exception that caused the error. </param>
        void Show(string message, Exception e);
    }
}
