/*
 * Compares the add-in's expected databases, held in the static AddinDatabases array, with the
 * databases a project or the current MDB actually has. CheckDatabases writes one LogSummary line
 * for each expected database it looks up in a given collection. CheckAll tests the current MDB and
 * adds problems to the application's startup warnings. Both match by database number, ignore
 * missing optional databases and skip the session comparison when the expected session is
 * negative; AddinDatabases must be assigned first, because both iterate it directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Admin;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Setup
{
    public static class DatabaseCheck
    {

        /// <summary>
        /// Also the source list for AddinSetup's include and MDB steps.
        /// </summary>
        public static DatabaseConfig[] AddinDatabases { get; set; }

        public static LogSummary CheckDatabases(ICollection<IDatabaseElement> availableDatabases)
        {
            var log = new LogSummary();
            // A project code equal to the add-in shortcut, ignoring case, marks the add-in's own
            // project, where non-foreign databases draw no warning.
            var isInternalToolbox = AddinConfiguration.Project.Code.ToUpperInvariant() == Base.Utils.App.DravarixAddin.Shortcut.ToUpperInvariant();

            log.AddBlock("Checking inclusion of databases", 2);

            bool anyDbNotOk = false;

            foreach (var config in AddinDatabases)
            {
                var database = availableDatabases.FirstOrDefault(db => db.Number == config.Number);

                if (database == null)
                {
                    if (!config.Optional)
                    {
                        log.AddLine($"Fail: Missing Database {config.Number} in {AddinConfiguration.Project.Caption}");
                        anyDbNotOk = true;
                    }
                }
                else
                {
                    // Checks stop at the first problem: type, then the exact session when the
                    // expected session is non-negative, then foreignness. A non-foreign database
                    // only gets a warning and does not set anyDbNotOk.
                    if (database.AvevaDbType != config.AvevaDbType)
                    {
                        log.AddLine($"Fail: Database {config.Number} has wrong type »{database.AvevaDbType}« instead of expected type »{config.AvevaDbType}«");
                        anyDbNotOk = true;
                    }
                    else if (config.Session >= 0 && database.Session != config.Session)
                    {
                        log.AddLine($"Fail: Database {config.Number} has wrong session number {database.Session} instead of expected session {config.Session}");
                        anyDbNotOk = true;
                    }
                    else if (!isInternalToolbox && !database.IsForeign)
                    {
                        log.AddLine($"Warning: Database {config.Number} is not included from a foreign {Base.Utils.App.DravarixAddin.Shortcut.ToUpperInvariant()} project, but part of {AddinConfiguration.Project.Code}. This requires special care in case of upgrading.");
                    }
                    else
                    {
                        log.AddLine($"Pass: Database {config.Number} is available and in expected state.");
                    }
                }
            }

            // The re-extract hint is added once, after all lines, and only when a check failed;
            // warnings alone do not trigger it.
            if (anyDbNotOk)
            {
                log.AddEmptyLine();
                log.AddLine($"One or more databases were in an incorrect state. Please re-extract them from the zip file into the folder {PmlEnvironment.AddinDatabasePath} or adjust the environment variable {Base.Utils.App.DravarixAddin.Shortcut.ToUpperInvariant()}000 to the path with the correct databases.");
            }


            return log;
        }

        /// <summary>
        /// Tests, if each required add-in database exists in the current MDB and has the expected last session number.
        /// </summary>
        /// <returns>True, if the current MDB contains all required add-in databases in the expected last session.</returns>
        public static bool CheckAll()
        {
            var result = true;

            foreach (var d in AddinDatabases)
            {
                // &= still calls CheckAndRegisterWarnings after a failure, so a warning is
                // registered for every database; an out-of-range number throws out of CheckAll.
                result &= CheckAndRegisterWarnings(d);
            }

            return result;
        }

        private static bool CheckAndRegisterWarnings(DatabaseConfig config)
        {
            if (config.Number < 1 || config.Number > 255000)
            {
                throw new ArgumentOutOfRangeException(nameof(config.Number), config.Number, "Database numbers must be between 1 and 255000.");
            }

            // With no current MDB the lookup yields null, and the database counts as missing.
            var database = CurrentAveva.MdbOrNull?.Databases?.FirstOrDefault(d => d.Number == config.Number);

            if (database == null)
            {
                if (config.Optional)
                {
                    return true;
                }

                // In the Admin module no warning is added, but the result is still false.
                if (CurrentAveva.Module != AvevaModule.Admin)
                {
                    Base.Utils.App.StartupWarnings.Add($"Database {config.Number} is not registered in the current MDB. Did you install the {Base.Utils.App.DravarixAddin.Customer} databases correctly?");
                }

                return false;
            }

            if (config.Session < 0)
            {
                return true;
            }

            if (database.Session != config.Session)
            {
                // Draw databases likely have higher session numbers due to user modifications
                if (database.AvevaDbType == AvevaDbType.Draw)
                {
                    if (database.Session >= config.Session)
                    {
                        return true;
                    }
                }

                if (CurrentAveva.Module != AvevaModule.Admin)
                {
                    Base.Utils.App.StartupWarnings.Add($"The expected last session of database {config.Number} is »{config.Session}«. Your last session is »{database.Session}«. Did you install the {Base.Utils.App.DravarixAddin.Customer} databases correctly?");

                }

                return false;
            }

            return true;
        }
    }
}
