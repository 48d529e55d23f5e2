/*
 * PML.NET exception whose debugger display shows the module number, error number and message
 * together.
 */
using System;
using System.Diagnostics;

namespace Dravarix.Core.PmlNet
{
    [DebuggerDisplay("{ExceptionString}")]
    public class PmlNetException : Aveva.Core.PMLNet.PMLNetException
    {
        public PmlNetException(int moduleNumber, int errorNumber, string message)
            : base(moduleNumber, errorNumber, message)
        {
        }

        /// <summary>
        /// The message is a format string; e.g. ("No {0}", "pipe") reaches the base as "No pipe".
        /// </summary>
        public PmlNetException(int moduleNumber, int errorNumber, string message, params object[] formatFiller)
            : base(moduleNumber, errorNumber, string.Format(message, formatFiller))
        {
        }

        private string ExceptionString
        {
            get
            {
                return "PML Exception (" + ModuleNumber + ", " + ErrorNumber + "): " + ErrorMessage;
            }
        }
    }
}
