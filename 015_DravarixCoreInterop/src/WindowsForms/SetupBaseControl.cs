/*
 * Base control for the setup tool that checks and prepares a project for the addin. A derived
 * control hands its designer controls to InitializeCommonControls, and to either
 * InitializeSetupControls or HideSetupControls, which store them and hook the click handlers. The
 * check button builds a LogSummary from file, version, database and MDB checks and appends it to
 * the log box; the setup buttons ask for confirmation, run one AddinSetup step, report the outcome
 * and append that step's log. InitializeCommonControls must run first, because the check and the
 * setup reports both write to the log box it stores.
 */
using DatabaseCheck = Dravarix.Core.Setup.DatabaseCheck;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Base.Utils;
using System;
using System.Windows.Forms;
using Dravarix.Base.Utils.App;
using Dravarix.Core.App;
using Dravarix.Core.Elements.Admin;
using Dravarix.Core.PmlNet;
using Dravarix.Core.Setup;
using System.Collections.Generic;
using System.IO;

namespace Dravarix.Core.Interop.WindowsForms
{
    public class SetupBaseControl : DravarixToolControl
    {
        private GroupBox CheckingBox { get; set; }
        private Button Check { get; set; }
        private TextBox Log { get; set; }
        private Button SaveLog { get; set; }
        private Button ClearLog { get; set; }
        private SaveFileDialog SaveFileDialog { get; set; }

        /// <summary>
        /// Must run before any button click reaches this class; it creates the save dialog and
        /// hooks the check, save and clear buttons.
        /// </summary>
        protected void InitializeCommonControls(GroupBox checkingBox,
                                                Button check, TextBox log,
                                                Button saveLog, Button clearLog)
        {
            CheckingBox = checkingBox;
            Check = check;
            Log = log;
            SaveLog = saveLog;
            ClearLog = clearLog;
            SaveFileDialog = new SaveFileDialog();

            CheckingBox.Text = "Check of setup of " + DravarixAddin.Name;
            // Keeps the current font size but switches to a monospace family so every character
            // takes the same width.
            Log.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, Log.Font.Size);
            // Suggested file name, e.g. customer X and project code ABC give X-Setup-ABC.log.
            SaveFileDialog.FileName = DravarixAddin.Customer + "-Setup-" + AddinConfiguration.Project.Code + ".log";
            SaveFileDialog.Filter = "All files|*.*";
            SaveFileDialog.Title = "Choose file name to save current log";

            Check.Click += Check_Click;
            SaveLog.Click += SaveLog_Click;
            ClearLog.Click += ClearLog_Click;
        }

        private void Check_Click(object sender, EventArgs e)
        {
            // Lines are appended, so repeated checks pile up in the box until it is cleared.
            this.ExecuteAndRefresh(() =>
                                   {
                                       foreach (var line in ExecuteCheck())
                                           Log.AppendLine(line);
                                   });
        }

        private void SaveLog_Click(object sender, EventArgs e)
        {
            this.ExecuteAndRefresh(() =>
                                   {
                                       // Writes only when the dialog returns OK; File.WriteAllText
                                       // replaces an existing file of that name.
                                       if (DialogResult.OK == SaveFileDialog.ShowDialog())
                                           File.WriteAllText(SaveFileDialog.FileName, Log.Text);
                                   });
        }

        private void ClearLog_Click(object sender, EventArgs e)
        {
            this.ExecuteAndRefresh(() => Log.Clear());
        }

        /// <summary>
        /// Brackets the check blocks with start and end times; which databases and MDBs are checked
        /// depends on the module.
        /// </summary>
        private LogSummary ExecuteCheck()
        {
            var log = new LogSummary();

            log.AddBlock("Start Checking of " + AddinConfiguration.Project.Caption + " for use of " + DravarixAddin.Caption, 1);
            log.AddTime("Start");

            // In Administration every project database and MDB is checked, plus the setting
            // databases; elsewhere only the current MDB, wrapped in a one-item list, and its
            // databases are checked, and the setting check is skipped.
            if (PmlEnvironment.AvevaModule == AvevaModule.Administration)
            {
                log.AddBlock(FileCheck.CheckFiles());
                log.AddBlock(VersionCheck.CheckVersion());
                log.AddBlock(DatabaseCheck.CheckDatabases(AvevaAdmin.Databases));
                log.AddBlock(SettingCheck.CheckSettingDatabasesInProject());
                log.AddBlock(MdbCheck.CheckMdbs(AvevaAdmin.Mdbs));
            }
            else
            {
                log.AddBlock(FileCheck.CheckFiles());
                log.AddBlock(VersionCheck.CheckVersion());
                log.AddBlock(DatabaseCheck.CheckDatabases(CurrentAveva.MdbOrNull.Databases));
                log.AddBlock(MdbCheck.CheckMdbs(new List<IMdbElement> { CurrentAveva.MdbOrNull }));
            }

            log.AddTime("End");

            return log;
        }

        private GroupBox SetupBox { get; set; }
        private Button IncludeDbs { get; set; }
        private Button CreateSettingDb { get; set; }
        private Button AddDbsToMdbs { get; set; }

        /// <summary>
        /// Sets button captions from the customer and project code and hooks each button to one
        /// AddinSetup step.
        /// </summary>
        protected void InitializeSetupControls(GroupBox setupBox,
                                               Button includeDbs, Button createSettingsDb, Button addDbsToMdbs)
        {
            SetupBox = setupBox;
            IncludeDbs = includeDbs;
            CreateSettingDb = createSettingsDb;
            AddDbsToMdbs = addDbsToMdbs;

            SetupBox.Text = "Prepare " + AddinConfiguration.Project.Code + " project for use of " + DravarixAddin.Name;
            IncludeDbs.Text = "Include " + DravarixAddin.Customer + " Databases...";
            CreateSettingDb.Text = "Create " + DravarixAddin.Customer + " Settings Database";
            AddDbsToMdbs.Text = "Add " + DravarixAddin.Customer + " Databases to MDBs...";

            IncludeDbs.Click += IncludeDbs_Click;
            CreateSettingDb.Click += CreateSettingDb_Click;
            AddDbsToMdbs.Click += AddDbsToMdbs_Click;
        }

        private void ExecuteWithWarning(Action action)
        {
            // Only Yes runs the action; No closes the box and does nothing.
            if (DialogResult.Yes == MessageBox.Show("Before continuing, a backup of the project is recommended.\n\nInvalid input might cause damage to the project.\n\nDo you want to continue?", "Continue?", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                this.ExecuteAndRefresh(() => action());
        }

        private void Report(bool success, LogSummary log, string caption, string title)
        {
            // The word is built by prefix, e.g. success false gives "... ended unsuccessfully"
            // with an error icon.
            MessageBox.Show(caption + " ended " + (success ? "" : "un") + "successfully", title, MessageBoxButtons.OK, success ? MessageBoxIcon.Information : MessageBoxIcon.Error);

            // The step's log is appended to the log box whatever the outcome.
            foreach (var line in log)
            {
                Log.AppendLine(line);
            }

        }

        private void IncludeDbs_Click(object sender, EventArgs e)
        {
            ExecuteWithWarning(() =>
                               {
                                   // The try method returns success as its result and hands back
                                   // its log through the out parameter, which Report then shows.
                                   Report(AddinSetup.TryIncludeAddinDbs(out var log), log, "Including " + DravarixAddin.Customer + " Databases", "Including ended");
                               });
        }

        private void CreateSettingDb_Click(object sender, EventArgs e)
        {
            ExecuteWithWarning(() =>
                               {
                                   Report(AddinSetup.TryCreateSettingsDb(out var log), log, "Creating " + DravarixAddin.Customer + " Setting Databases", "Creation ended");
                               });
        }

        private void AddDbsToMdbs_Click(object sender, EventArgs e)
        {
            ExecuteWithWarning(() =>
                               {
                                   Report(AddinSetup.TryInsertIntoMdbs(out var log), log, "Preparing MDBs for use of " + DravarixAddin.Name, "Preparing ended");
                               });
        }

        /// <summary>
        /// Used instead of InitializeSetupControls: only the box is stored and hidden, and the
        /// setup buttons are never hooked.
        /// </summary>
        protected void HideSetupControls(GroupBox setupBox)
        {
            SetupBox = setupBox;
            setupBox.Visible = false;
        }
    }
}
