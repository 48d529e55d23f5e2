/*
 * Drives the administration module's settings-database set-up from start to finish in a separate
 * application domain, with a timer answering each modal dialog. A first attempt with number 7001
 * is refused, a second with 6100 creates the database, and a third call inserts it into the MDBs.
 * The test then checks the three results, the three logs, and the output of the setting and MDB
 * checks.
 */
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Addin;
using Dravarix.Core.App;
using Dravarix.Core.Elements;
using Dravarix.Core.PmlNet;
using Dravarix.Core.Setup;
using Xunit;

namespace Dravarix.Tests.Core
{
    /// <summary>
    ///     The set-up in the administration module, as the set-up tool's buttons run it: the tool registers its usual
    ///     setting database number, the user answers each dialog with OK (checking every MDB offered).
    /// </summary>
    public class AddinSetupTests
    {
        [Fact]
        public void TheSettingsDatabaseIsCreatedInTheProjectsTeamAndAddedToTheMdbButANumberOutOfRangeIsRefused()
        {
            var logs = CoreProject.WithPmlPackage("dravarix-setup", () =>
            {
                AvevaAddin.Initialize(CoreProject.Pmllib);
                // Behind the licence check, as the start-up's catalogue functions give them.
                AddinConfiguration.ElementNameExists = ElementFactory.Exists;
                AddinConfiguration.GetElementOrNull = ElementFactory.GetOrNull;
                PmlAddin.ReplaceDatabaseChecks();
                // Registers 6100, the number the dialogs enter on the second attempt, as a usual
                // setting database number.
                SettingCheck.UsualSettingDbNumbers.Add(6100);
                var number = "7001";
                var answers = new Timer { Interval = 20 };
                // Every 20 ms, each visible modal form gets all its check boxes ticked, every text
                // box filled with the current number and its accept button clicked. A WinForms
                // timer ticks only while a message loop runs, and the open dialog supplies that
                // loop.
                answers.Tick += (sender, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        foreach (var box in form.Controls.OfType<CheckBox>()) box.Checked = true;
                        foreach (var text in form.Controls.OfType<TextBox>()) text.Text = number;
                        ((Button)form.AcceptButton).PerformClick();
                    }
                };
                answers.Start();
                var refused = AddinSetup.TryCreateSettingsDb(out var refusedLog);
                // The tick handler reads this captured variable, so the second attempt's dialogs
                // receive 6100 instead of 7001. The first attempt's log refuses 7001 as outside 1
                // to 7000.
                number = "6100";
                var created = AddinSetup.TryCreateSettingsDb(out var createLog);
                var inserted = AddinSetup.TryInsertIntoMdbs(out var insertLog);
                answers.Dispose();
                return new[]
                {
                    $"{refused} {created} {inserted}", string.Join("\n", refusedLog), string.Join("\n", createLog), string.Join("\n", insertLog),
                    string.Join("\n", SettingCheck.CheckSettingDatabasesInProject()), string.Join("\n", MdbCheck.CheckMdbs(AvevaAdmin.Mdbs)),
                };
            }, "ADM");

            Assert.Equal("False True True", logs[0]);
            Assert.Contains("Fail: Database number must be between 1 and 7000.", logs[1]);
            Assert.Contains("User selected team /*TEAM as owning team.", logs[2]);
            Assert.Contains("Added 6100 (TEAM/", logs[3]);
            Assert.Contains("Exactly one setting database found.", logs[4]);
            Assert.Contains("Pass: Exactly one setting database found.", logs[5]);
        }
    }
}
