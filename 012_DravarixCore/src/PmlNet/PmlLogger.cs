/*
 * Logger that writes each message to the console and also into PML output, shortening long
 * messages for PML.
 */
using Dravarix.Base.Utils.App;
using System;

namespace Dravarix.Core.PmlNet
{
    internal class PmlLogger : ILogger
    {
        public void Print(string message)
        {
            Console.WriteLine(message);

            // Warning in Aveva Diagram says maximum message length: 1024
            if (message.Length > 1024)
            {
                // 1019 characters plus the five-character marker make exactly 1024.
                PmlCommands.WriteLine(message.Substring(0, 1019) + "[...]");
            }
            else
            {
                PmlCommands.WriteLine(message);
            }
        }
    }
}
