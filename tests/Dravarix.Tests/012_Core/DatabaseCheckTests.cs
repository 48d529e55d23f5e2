using System;
using Dravarix.Base.Utils;
using Dravarix.Core.App;
using Dravarix.Core.Elements.Admin;
using Dravarix.Core.PmlNet;
using Dravarix.Tests.Addin;
using Dravarix.Tests.Utils;
using Dravarix.Core.Setup;
using Stubs.DravarixPml;
using Xunit;
using DatabaseCheck = Dravarix.Core.Setup.DatabaseCheck;

namespace Dravarix.Tests.Core
{
    /// <summary>
    ///     The installation check finds the add-in's databases by number in the MDB; outside the administration module a
    ///     missing one is reported among the start-up's installation problems.
    /// </summary>
    public class DatabaseCheckTests
    {
        [Theory]
        [InlineData(11, false)]
        [InlineData(12, true)]
        public void ARequiredDatabaseInTheMdbOrAMissingOptionalOnePasses(int number, bool optional)
        {
            CoreProject.OpenWithZone();
            DatabaseCheck.AddinDatabases = new[] { new DatabaseConfig(number, -1, "TEAM/DESI", AvevaDbType.Design, optional) };

            Assert.True(DatabaseCheck.CheckAll());
        }

        /// <summary>
        ///     At start-up (behind the configuration the start-up sets) a missing required database is a warning in the
        ///     installation problems box; the set-up check's log fails it and says where the databases belong.
        /// </summary>
        [Fact]
        public void AMissingRequiredDatabaseIsReportedInTheStartupBoxAndTheSetupLog()
        {
            var result = CoreProject.WithPmlPackage("dravarix-dbcheck", () =>
            {
                AvevaAddin.Initialize(CoreProject.Pmllib);
                DatabaseCheck.AddinDatabases = new[] { new DatabaseConfig(77, -1, "LIS/CATA", AvevaDbType.Catalog) };
                var passed = DatabaseCheck.CheckAll();
                LogSummary log = DatabaseCheck.CheckDatabases(CurrentAveva.MdbOrNull.Databases);
                LogRecorder.Listen();
                string caption = null;
                WinForms.WhenShown(form =>
                {
                    caption = form.Text;
                    form.Close();
                });
                Dravarix.Base.Utils.App.StartupWarnings.ShowIfAnyAndClear();
                return new object[] { passed, caption, string.Join("\n", log),
                    LogRecorder.Printed("Warning: Database 77 is not registered in the current MDB. Did you install the Dralavik databases correctly?") };
            });

            Assert.False((bool)result[0]);
            Assert.Equal("Installation problems detected", result[1]);
            Assert.Contains("Fail: Missing Database 77 in ", (string)result[2]);
            Assert.Contains("One or more databases were in an incorrect state.", (string)result[2]);
            Assert.True((bool)result[3]);
        }

        /// <summary>
        ///     A configured session of -1 stands for any session, as in the start-up's check: the set-up check's log
        ///     fails no database of the right type that the MDB holds.
        /// </summary>
        [Fact]
        public void TheSetupLogPassesADatabaseConfiguredForAnySession()
        {
            var log = CoreProject.WithPmlPackage("dravarix-dbcheck-session", () =>
            {
                AvevaAddin.Initialize(CoreProject.Pmllib);
                DatabaseCheck.AddinDatabases = new[] { new DatabaseConfig(11, -1, "TEAM/DESI", AvevaDbType.Design) };
                return string.Join("\n", DatabaseCheck.CheckDatabases(CurrentAveva.MdbOrNull.Databases));
            });

            Assert.Contains("Database 11 ", log);
            Assert.DoesNotContain("Fail", log);
        }

        /// <summary>
        ///     The set-up's version check compares the add-in's version with that of its PML files, which the PML package
        ///     carries, and with that of its assemblies: the files of Dralavik 3.0 pass, others are reported.
        /// </summary>
        [Fact]
        public void TheVersionCheckPassesThePmlFilesOfTheAddinsVersionAndReportsOthers()
        {
            var logs = CoreProject.WithPmlPackage("dravarix-version-check", () =>
            {
                var matching = string.Join("\n", VersionCheck.CheckVersion());
                DravarixPmlPackage.Install("lis", "R2.9.1");
                return new[] { matching, string.Join("\n", VersionCheck.CheckVersion()) };
            });

            Assert.Contains("Pass: Version of PML files is apparently correct.", logs[0]);
            Assert.Contains("Pass: Version of dll files is apparently correct.", logs[0]);
            Assert.Contains("Fail: Expected version of PML files is 3.0.0, but actual version is 2.9.1 (R2.9.1).", logs[1]);
        }

        [Fact]
        public void ANumberOutOfTheHostsRangeThrows()
        {
            CoreProject.OpenWithZone();
            DatabaseCheck.AddinDatabases = new[] { new DatabaseConfig(0, -1, "TEAM/DESI", AvevaDbType.Design) };

            Assert.Throws<ArgumentOutOfRangeException>(() => DatabaseCheck.CheckAll());
        }
    }
}
