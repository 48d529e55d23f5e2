/*
 * Verifies at startup that each registered Aveva database is present in the current MDB and
 * carries the expected last session number, collecting problems as text instead of failing.
 * Callers Register pairs of database number and session, then CheckAll runs every check, and each
 * failed check adds one message to StartupWarnings. ShowIfAnyAndClear later logs those messages,
 * shows them in one message box and empties the list. The version element is found by the name
 * /VERSION-<number>, and its element type decides which attribute holds the session.
 */
using Dravarix.Base.Utils.App;
using System;
using System.Linq;
using System.Collections.Generic;

using Aveva.Core.Database;

using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Utils;

namespace Dravarix.Core.App
{
    public class DatabaseCheck
    {
        private static IDictionary<DbElementType, DbAttribute> TypeAttributeDict { get; }
        static DatabaseCheck()
        {
            // Maps the element type of the version element to the attribute read as its last
            // session; any other type is reported as unsupported.
            TypeAttributeDict = new Dictionary<DbElementType, DbAttribute>
            {
                { DbElementTypeInstance.CATALOGUE, DbAttributeInstance.DESC },
                { DbElementTypeInstance.DEPT, DbAttributeInstance.FUNC },
                { DbElementTypeInstance.UWRLD,DbAttributeInstance.DESC }
            };
        }

        private static IList<DatabaseCheck> DatabaseChecks { get; } = new List<DatabaseCheck>();
        public static void Register(int dbNumber, int session) => DatabaseChecks.Add(new DatabaseCheck(dbNumber, session));
        public static bool CheckAll()
        {
            var result = true;
            foreach (var check in DatabaseChecks)
            {
                // The non-short-circuiting &= lets every check run and register its own warnings
                // even after an earlier one has failed.
                result &= check.CheckAndRegisterWarnings();
            }
            return result;
        }

        private int DbNumber { get; }
        private string ElementName { get; }
        private string ExpectedSession { get; }

        private DatabaseCheck(int dbNumber, int session)
        {
            DbNumber = dbNumber;
            // For example, database 42 is checked through the element named /VERSION-42.
            ElementName = string.Format("/VERSION-{0}", dbNumber);
            ExpectedSession = session.ToString();
        }

        private bool CheckAndRegisterWarnings()
        {
            // Out-of-range numbers throw instead of adding a warning, so the exception propagates
            // out of CheckAll.
            if (DbNumber < 1 || DbNumber > 255000)
            {
                throw new ArgumentOutOfRangeException(nameof(DbNumber), DbNumber, "Database numbers must be between 1 and 255000.");
            }
            if (string.IsNullOrEmpty(ElementName)) throw new ArgumentNullException(nameof(ElementName));

            // A null result means the MDB lacks this database; this and each later failure adds
            // one warning and ends the check with false.
            var creationDb = MDB.CurrentMDB.GetDB(DbNumber);
            if (creationDb == null)
            {
                StartupWarnings.Add(string.Format("Database {0} is not registered in the current MDB. Did you install the {1} databases correctly?", DbNumber, Addin.Customer));
                return false;
            }

            //get version element
            var element = creationDb.FindElement(ElementName, DbAttributeInstance.NAME);
            if (element == null || !element.IsValid)
            {
                StartupWarnings.Add(string.Format("Unable to find element »{0}« in database {1}. Did you install the {2} databases correctly?", ElementName, DbNumber, Addin.Customer));
                return false;
            }

            //check type
            if (!TypeAttributeDict.TryGetValue(element.GetElementType(), out var attribute))
            {
                StartupWarnings.Add(string.Format("Type »{0}« of element »{1}« in database {2} is not supported. Did you install the {3} databases correctly?", element.GetElementType(), ElementName, DbNumber, Addin.Customer));
                return false;
            }

            //check expected session
            var lastSession = element.GetString(attribute);
            // An empty value is only logged here and still fails the comparison below, because the
            // text of an int is never empty.
            if (string.IsNullOrEmpty(lastSession))
            {
                DravarixLog.Warning(string.Format("Attribute {0} of »{1}« is empty.", attribute, ElementName));
            }
            if (lastSession != ExpectedSession)
            {
                StartupWarnings.Add(string.Format("The expected last session of database {0} is »{1}«. Your last session is »{2}«. Did you install the {3} databases correctly?", DbNumber, ExpectedSession, lastSession, Addin.Customer));
                return false;
            }
            return true;
        }
    }

    public static class StartupWarnings
    {
        private static IList<string> Messages { get; } = new List<string>();
        public static void Add(string message) => Messages.Add(message);
        public static void ShowIfAnyAndClear()
        {
            if (!Messages.Any()) return;

            var messageList = new List<string>();
            messageList.Add("One or more installation problems were detected.");
            messageList.Add("Subsequent error messages might be caused by them.");
            messageList.Add("Please resolve the following problems first:");
            messageList.AddRange(Messages);
            // The three header lines and every collected message are joined with blank lines
            // between them, and each of these lines is also logged as its own warning.
            var messageText = string.Join("\n\n", messageList.ToArray());

            foreach (var message in messageList)
            {
                DravarixLog.Warning(message);
            }

            System.Windows.Forms.MessageBox.Show(
                messageText,
                "Installation problems detected",
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning);

            // Because the list is cleared after display, a later call shows only messages added
            // since.
            Messages.Clear();
        }
    }
}
