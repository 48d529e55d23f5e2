using System;

using Aveva.Core.PMLNet;
using Aveva.Core.Utilities.Messaging;

using Dravarix.Base.Addin;

namespace Dravarix.Core.Exceptions
{
    /// <summary>
    /// Wrapping support for exceptions.
    /// Provides ways to wrap exceptions so they can easily be used in PML.
    /// </summary>
    public static class AvevaExceptionHandling
    {
        private const int DefaultModuleNumber = 1000;

        private const int DatabaseModuleNumber = 2;

        private const int AttributeNotValidMessageNumber = 201;

        private const int CalculationErrorMessageNumber = 220;

        /// <summary>
        /// Create a <see cref="PMLNetException"/> with message number and module number.
        /// </summary>
        /// <param name="moduleNumber">Module number.</param>
        /// <param name="errorNumber">Error number.</param>
        /// <param name="message">Text message.</param>
        /// <param name="innerException">Inner exception.</param>
        /// <returns>A PMLNetException with the properties.</returns>
        public static PMLNetException CreateException(int moduleNumber, int errorNumber, string message, Exception innerException)
        {
            var adapter = new PMLNetException(moduleNumber, errorNumber, message, innerException);
            return adapter;
        }

        /// <summary>
        /// Wrap exceptions in the action.
        /// </summary>
        /// <param name="body">Body that might throw exceptions.</param>
        /// <exception cref="PMLNetException">Wraps exception from body.</exception>
        public static void WrapPmlException(Action body)
        {
            try
            {
                body.Invoke();
            }
            catch (PMLNetException e)
            {
                AddinConfiguration.ErrorHandlerField.Write("Error", e);
                throw;
            }
            catch (PdmsException e)
            {
                AddinConfiguration.ErrorHandlerField.Write("Error", e);
                throw CreateException(e.Error.ModuleNumber, e.Error.MessageNumber, e.ToString(), e);
            }
            catch (Exception e)
            {
                AddinConfiguration.ErrorHandlerField.Write("Error", e);
                throw CreateException(DefaultModuleNumber, 1, e.ToString(), e);
            }
        }

        public static T WrapPmlException<T>(Func<T> body)
        {
            T result = default(T);
            WrapPmlException(() => result = body());
            return result;
        }

        internal static bool IsInvalidAttributeError(this PdmsException ex)
        {
            return ex.Error.ModuleNumber == DatabaseModuleNumber
                   && ex.Error.MessageNumber == AttributeNotValidMessageNumber;
        }

        internal static bool IsAttributeCalculationError(this PdmsException ex)
        {
            return ex.Error.ModuleNumber == DatabaseModuleNumber
                   && ex.Error.MessageNumber == CalculationErrorMessageNumber;
        }
    }
}
