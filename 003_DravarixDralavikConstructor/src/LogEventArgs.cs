/*
 * Immutable log event data that pairs a Severity with its message text, both set once at
 * construction.
 */
namespace Dravarix.Dralavik.Constructor
{
    using System;
    public class LogEventArgs : EventArgs
    {
        public Severity Severity { get; }
        public string Message { get; }

        public LogEventArgs(Severity severity, string message)
        {
            this.Severity = severity;
            this.Message = message;
        }
    }
}
