/*
 * Reports a section whose profile type cannot be connected, by logging an error and showing a
 * warning dialog with the same text.
 */
using System.Windows.Forms;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Utils.App;

namespace Dravarix.Core.Arrangement.UserInterface {
    public static class CatalogNotifications {
        #region Public Methods

        public static void NotifyAboutUnsupportedProfile(ISectionLike section) {
            ICatSpec catSpec = section.CatSpec;
            string message = $"Cannot connect to {section}: Unsupported GTYPE {catSpec.GenericTypeOrEmpty} of {catSpec} in database {catSpec.DatabaseNumber} ({catSpec.DatabaseFile}). Please contact your addin provider.";
            DravarixLog.Error(message);
            // Line breaks are inserted after each ". " and ": " so the dialog shows separate
            // paragraphs, while the log keeps a single line.
            MessageBox.Show(message.Replace(". ", ".\n\n").Replace(": ", ":\n\n"), "Unsupported Profile", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        #endregion Public Methods
    }
}
