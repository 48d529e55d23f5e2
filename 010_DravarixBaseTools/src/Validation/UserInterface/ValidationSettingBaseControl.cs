/*
 * Base control for validation settings pages: it binds checkboxes to report, drawing and revision
 * validation settings and edits the list of privileged users, kept as one space-separated setting
 * string. InitPrivilegedUsers has to run before RefreshControl, because RefreshControl fills the
 * list box it stores; the add and remove buttons rewrite the setting string through TrySetValue
 * inside ExecuteAndRefresh.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Base.Tools.Settings;
using Dravarix.Base.Tools.WindowsForms;

namespace Dravarix.Base.Tools.Validation.UserInterface
{
    public class ValidationSettingBaseControl : DravarixUserControl
    {
        ListBox Users { get; set; }

        /// <summary>
        /// Report validation also binds a log option; the drawing and revision variants bind the
        /// same four show and block options to their own settings.
        /// </summary>
        protected void InitializeReportValidation(CheckableGroupBox box, SettingsCheckBox log,
            SettingsCheckBox showError, SettingsCheckBox showWarning, SettingsCheckBox blockOnError, SettingsCheckBox blockOnWarning)
        {
            box.InitCheckBox(ValidationSettings.ForceReport);

            log.Init(ValidationSettings.LogToReport);
            showError.Init(ValidationSettings.ShowErrorToReporter);
            showWarning.Init(ValidationSettings.ShowWarningToReporter);
            blockOnError.Init(ValidationSettings.ErrorStopsReport);
            blockOnWarning.Init(ValidationSettings.WarningStopsReport);
        }

        protected void InitializeDrawingValidation(CheckableGroupBox box,
            SettingsCheckBox showError, SettingsCheckBox showWarning, SettingsCheckBox blockOnError, SettingsCheckBox blockOnWarning)
        {
            box.InitCheckBox(ValidationSettings.ForceDrawing);
            showError.Init(ValidationSettings.ShowErrorToDrawer);
            showWarning.Init(ValidationSettings.ShowWarningToDrawer);
            blockOnError.Init(ValidationSettings.ErrorStopsDrawing);
            blockOnWarning.Init(ValidationSettings.WarningStopsDrawing);
        }

        protected void InitializeRevisionValidation(CheckableGroupBox box, 
            SettingsCheckBox showError, SettingsCheckBox showWarning, SettingsCheckBox blockOnError, SettingsCheckBox blockOnWarning)
        {
            box.InitCheckBox(ValidationSettings.ForceRevision);
            showError.Init(ValidationSettings.ShowErrorToRevisioner);
            showWarning.Init(ValidationSettings.ShowWarningToRevisioner);
            blockOnError.Init(ValidationSettings.ErrorStopsRevision);
            blockOnWarning.Init(ValidationSettings.WarningStopsRevision);
        }

        protected void InitPrivilegedUsers(ListBox users, Button add, Button remove)
        {
            // Users is kept for RefreshControl and Remove_Click, which clear, fill and read it.
            Users = users;
            add.Click += Add_Click;
            remove.Click += Remove_Click;
        }

        public override void RefreshControl()
        {
            Users.Items.Clear();
            // Empty entries are dropped, so repeated spaces in the setting give no blank rows.
            Users.Items.AddRange(ValidationSettings.PrivilegedUsers.Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }

        void Add_Click(object sender, EventArgs e) => ExecuteAndRefresh(() =>
        {
            string value = "";
            if (InputTextDialog.Show(ref value, "Please enter all user names which may ignore warnings or errors separated by spaces.", "Enter privileged users") !=
                DialogResult.OK) return;

            // Input is split on single spaces; empty pieces are skipped below, names already
            // present are not added again, and existing order is kept. Example: setting "u1 u2"
            // and input "u2  u3" give "u1 u2 u3".
            var newValues = value.Split(' ');
            var existing = ValidationSettings.PrivilegedUsers.Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            foreach (var newValue in newValues)
                if (!string.IsNullOrEmpty(newValue) && !existing.Contains(newValue))
                    existing.Add(newValue);
            ValidationSettings.PrivilegedUsers.TrySetValue(string.Join(" ", existing));
        });

        void Remove_Click(object sender, EventArgs e) => ExecuteAndRefresh(() =>
        {
            // This split keeps empty entries, so extra spaces survive the rewrite; List.Remove
            // takes out only the first occurrence of each selected name.
            var existing = ValidationSettings.PrivilegedUsers.Value.Split(' ').ToList();
            // List box items are the strings added by RefreshControl, so the type test matches
            // them.
            foreach (var selected in Users.SelectedItems)
                if (selected is string s && existing.Contains(s))
                    existing.Remove(s);
            ValidationSettings.PrivilegedUsers.TrySetValue(string.Join(" ", existing));
        });
    }
}
