/*
 * Routes formatted messages to each logger in Loggers, in list order, and drops them when no
 * logger is registered. Info, Warning and Error add a level prefix, while Raw passes the text as
 * it is.
 */
using System.Collections.Generic;

namespace Dravarix.Base.Utils.App
{
    public static class DravarixLog
    {
        public static IList<ILogger> Loggers { get; } = new List<ILogger>();

        public static void Catalog(object message)
        {
        }

        public static void Debug(object message)
        {
        }

        private static void Print(string message)
        {
            foreach (var logger in Loggers)
            {
                logger.Print(message);
            }
        }
        public static void Info(object message)
        {
            // With message 42, each logger receives "Info: 42".
            Print($"Info: {message}");
        }

        public static void Warning(object message)
        {
            Print($"Warning: {message}");
        }

        public static void Error(object message)
        {
            Print($"Error: {message}");
        }

        public static void Raw(object message)
        {
            Print($"{message}");
        }
    }
}
