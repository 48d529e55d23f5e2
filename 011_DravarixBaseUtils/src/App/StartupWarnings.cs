/*
 * Collects installation warnings during startup, logging each one as it arrives, and later shows
 * them together in a single message box.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Dravarix.Base.Utils.App
{
    public static class StartupWarnings
    {
        private static IList<string> Messages { get; } = new List<string>();

        public static void Add(string message)
        {
            DravarixLog.Warning(message);
            Messages.Add(message);
        }

        public static void ShowIfAnyAndClear()
        {
            if (!Messages.Any())
            {
                return;
            }
            // Three fixed header lines come before the collected messages, so two messages give
            // five paragraphs separated by blank lines, and each line is logged as a warning
            // again.
            List<string> fullMessageList = new List<string>
            {
                "One or more installation problems were detected.",
                "Subsequent error messages might be caused by them.",
                "Please resolve the following problems first:"
            };
            fullMessageList.AddRange(Messages);
            var fullMessage = string.Join("\n\n", fullMessageList.ToArray());
            foreach (var message in fullMessageList)
            {
                DravarixLog.Warning(message);
            }
            // MessageBox.Show blocks until the user confirms, and the list is cleared only after
            // that.
            MessageBox.Show(fullMessage, "Installation problems detected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            Messages.Clear();
        }
    }
}
