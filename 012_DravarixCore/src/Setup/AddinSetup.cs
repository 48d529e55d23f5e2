/*
 * Sets up an add-in's databases in a project in three separate steps. Each step returns true or
 * false and hands back a LogSummary of its pass, skip and fail lines. One step includes the
 * required add-in databases from the add-in project, creating missing owning teams on request.
 * Another creates a new setting database after asking for its number and owning team, and the
 * third adds the add-in databases and an optional setting database to MDBs the user selects. The
 * steps read the project through AvevaAdmin, take their database list from
 * DatabaseCheck.AddinDatabases, change the project only through PML commands, and turn exceptions
 * inside their work into a logged false.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Naming;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Admin;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Setup
{
    public static class AddinSetup
    {

        /// <summary>
        /// Includes every non-optional add-in database that the project does not have yet, in the
        /// order of DatabaseCheck.AddinDatabases. Returns false as soon as the user declines to
        /// create a missing team or a command throws. Databases included earlier in the loop stay
        /// included, because nothing is undone.
        /// </summary>
        public static bool TryIncludeAddinDbs(out LogSummary log)
        {
            log = new LogSummary();
            log.AddBlock($"Including {Base.Utils.App.DravarixAddin.Customer} databases into {AddinConfiguration.Project.Code} project", 1);
            log.AddTime();
            
            try
            {
                // Snapshot of the project's database numbers, taken once before the loop;
                // databases included by this loop are not added to it.
                var includedDbNumbers = AvevaAdmin.Databases.Select(d => d.Number).ToArray();
                var teams = AvevaAdmin.Teams.Select(t => "/" + t.Name.Substring(2)).ToList();

                foreach (var addinDatabase in DatabaseCheck.AddinDatabases.Where(db => !db.Optional))
                {
                    log.AddBlock($"Including Database {addinDatabase.FullDbName} ({addinDatabase.Number})", 0);

                    if (includedDbNumbers.Contains(addinDatabase.Number))
                    {
                        log.AddBlock($"Skip: Required Database {addinDatabase.Number} is already included.", 0);
                    }
                    else
                    {
                        // The owning team is the part of FullDbName before the first '/', so
                        // "ABC/DESIGN" gives "/ABC". A name without '/' makes IndexOf return -1
                        // and Substring throw, which the catch logs as a failure.
                        var teamName = "/" + addinDatabase.FullDbName.Substring(0, addinDatabase.FullDbName.IndexOf('/'));

                        if (!teams.Contains(teamName))
                        {
                            var answer = MessageBox.Show($"Required TEAM »{teamName}« does not exist.\n\nDo you want to create it?",
                                $"Create TEAM {teamName}?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            if (DialogResult.Yes == answer)
                            {
                                log.AddLine($"User: Creation of team »{teamName}« confirmed.");

                                // The team world is made the current element before NEW TEAM, so
                                // the command runs in that context.
                                Dravarix.Base.Addin.Elements.Current.Element = AvevaAdmin.TeamWorld;
                                PmlCommands.Run($"NEW TEAM {teamName}");
                                // Recording the new team stops later databases of the same team
                                // from asking again.
                                teams.Add(teamName);

                                log.AddLine($"Pass: Team »{teamName}« created.");
                            }
                            else
                            {
                                log.AddBlock("Fail: Aborted by user.", 0);
                                return false;
                            }
                        }

                        // Includes the database from the project whose code is the upper-cased
                        // add-in shortcut.
                        PmlCommands.Run("INCLUDE DB " + addinDatabase.FullDbName + " FROM PROJ " + Base.Utils.App.DravarixAddin.Shortcut.ToUpperInvariant() + " USER |SYSTEM|/XXXXXX");
                        log.AddBlock($"Pass: Database {addinDatabase.FullDbName} ({addinDatabase.Number}) included.", 0);
                    }
                }
            }
            catch (Exception e)
            {
                log.AddBlock("Fail: The following exception occured: " + e.Message, 0);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates one setting database from user answers: a confirmation when setting databases
        /// already exist, a database number and an owning team. Every cancel or invalid answer logs
        /// a Fail line and returns false before any PML runs, so only the CREATE DB command near
        /// the end changes the project.
        /// </summary>
        public static bool TryCreateSettingsDb(out LogSummary log)
        {
            log = new LogSummary();
            log.AddBlock("Creating " + Base.Utils.App.DravarixAddin.Customer + " setting database", 1);
            log.AddTime();

            try
            {
                // Is there already a setting DB?
                var existingSettingDbs =
                    SettingCheck.FindSettingsDatabases(
                        AvevaAdmin.Databases.ToList()).ToList();
                
                // Existing setting databases do not block creation; the user may add another, and
                // the message uses the plural when more than one exists, e.g. "2 setting
                // databases".
                if (existingSettingDbs.Count > 0)
                {
                    var answer = MessageBox.Show($"This project already contains {existingSettingDbs.Count} setting database{(existingSettingDbs.Count > 1 ? "s" : "")} for {Base.Utils.App.DravarixAddin.Name}.\n\nDo you want to create another one anyway?",
                         "Setting Databases already exist", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                    if (answer != DialogResult.Yes)
                    {
                        log.AddBlock("Fail: User does not want to create additional setting database.", 0);
                        return false;
                    }
                    
                        log.AddBlock("User confirmed creating an additional setting database.", 0);

                }

                // The dialog is prefilled with the first usual number, and the user's text comes
                // back through the ref argument. First throws on an empty sequence, and the catch
                // then logs that as a failure.
                var dbNumberSuggestion = SettingCheck.UsualSettingDbNumbers.First().ToString();
                var dialogResult = InputTextDialog.Show(ref dbNumberSuggestion,
                    $"Please enter the preferred number for the {Base.Utils.App.DravarixAddin.Customer} Settings Database (1 to 7000).",
                    "Enter database number");

                if (DialogResult.OK != dialogResult)
                {
                    log.AddBlock("Fail: Aborted by user.", 0);
                    return false;
                }

                log.AddBlock($"User chose number {dbNumberSuggestion} for new setting database.", 0);

                // any input error?
                if (!int.TryParse(dbNumberSuggestion,out var dbNumber))
                {
                    log.AddBlock($"Fail: Invalid database number »{dbNumberSuggestion}«.  No database created.", 0);
                    return false;
                }
                
                // has this database number been used before?
                if (AvevaAdmin.Databases.Any(db => db.Number == dbNumber))
                {
                    log.AddBlock($"Fail: Database with number {dbNumber} already exists.", 0);
                    return false;
                }

                if (!(dbNumber >= 1 && dbNumber <= 7000))
                {
                    log.AddBlock($"Fail: Database number must be between 1 and 7000.", 0);
                    return false;
                }

                // Check parent team
                var teams = AvevaAdmin.Teams;

                if (teams.Count == 0)
                {
                    log.AddBlock("Fail: Project has no teams.", 0);
                    return false;
                }

                var prefTeam = teams.FirstOrDefault(t => t.Name == "/*CATA") ?? teams.First();

                if (DialogResult.OK != InputChoiceDialog.ShowRadio("Please select the owning team. ", "Select Team",
                        teams, t => t.Name, out var selectedTeam,
                        prefTeam))
                {
                    log.AddBlock("Fail: Aborted by user.", 0);
                    return false;
                }

                if (selectedTeam == null)
                {
                    log.AddBlock("Fail: No team selected.", 0);
                    return false;
                }

                log.AddBlock($"User selected team {selectedTeam.Name} as owning team.", 0);

                var dbName = $"{selectedTeam.Name.Substring(2)}/{Base.Utils.App.DravarixAddin.Customer.ToUpperInvariant()}-SETTINGS";
                dbName = Namer.GetFreeName("/*" + dbName, "-", true).Substring(2);

                log.AddBlock($"Database name for new setting database will be {dbName}", 0);

                // Creates a CATA database with update access under the chosen number, in the world
                // formed from the upper-cased add-in shortcut followed by /CFG.
                var pmlSddb = $"CREATE DB {dbName} CATA ACCESS Update DBNO {dbNumber} with SPWLD /{Base.Utils.App.DravarixAddin.Shortcut.ToUpperInvariant()}/CFG";
                PmlCommands.Run(pmlSddb);

                var createdDb = AvevaAdmin.Databases.FirstOrDefault(db => db.Number == dbNumber);

                // Success is judged by re-reading the project's databases rather than by the
                // command itself; createdDb is non-null whenever this check passes.
                if (!AvevaAdmin.Databases.Any(db => db.Number == dbNumber))
                {
                    log.AddBlock("Fail: Creation of database failed.", 0);
                    return false;
                }


                // Uses the first usual description, or null if that list is empty.
                createdDb.Description = SettingCheck.UsualSettingDbDescriptions.FirstOrDefault();

                log.AddBlock($"Pass: {Base.Utils.App.DravarixAddin.Customer} Settings Database created.", 0);
            }
            catch (Exception e)
            {
                log.AddBlock("Fail: The following exception occured: " + e.Message, 0);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds the add-in databases, and optionally one setting database, to every MDB the user
        /// ticks. Databases missing from an MDB are added and made current, deferred ones are only
        /// made current, and others are left alone. MDBs prepared before an exception keep their
        /// changes.
        /// </summary>
        public static bool TryInsertIntoMdbs(out LogSummary log)
        {
            log = new LogSummary();
            log.AddBlock($"Inserting {Base.Utils.App.DravarixAddin.Customer} databases into MDBs", 1);
            log.AddTime();

            try
            {
                // Check for MDBs
                if (!AvevaAdmin.Mdbs.Any())
                {
                    log.AddBlock("Fail: No MDBs available.", 0);
                    return false;
                }

                // get selected setting db
                var existingSettingDbs =
                    SettingCheck.FindSettingsDatabases(
                        AvevaAdmin.Databases.ToList()).ToArray();

                // "None" is appended as the last option so the setting database can be skipped;
                // the first setting database is preselected.
                var settingOptions = existingSettingDbs.Select(db => db.FullDbName).Concat(new[] { "None" }).ToArray();

                IAvevaDatabase selectedSettingDb = null;

                // With no setting databases the dialog is skipped and selectedSettingDb stays
                // null.
                if (existingSettingDbs.Any())
                {
                    if (DialogResult.OK != InputChoiceDialog.ShowRadio($"Please select the setting database to be added.",
                            "Select Setting Database",
                            settingOptions, s => s, out var selectedName,
                            settingOptions.First()))
                    {
                        log.AddBlock("Fail: Aborted by user", 0);
                        return false;
                    }

                    log.AddBlock($"User selected {selectedName ?? "no"} database as setting database.", 0);

                    // Any name other than "None" is mapped back to the setting database with that
                    // FullDbName.
                    selectedSettingDb = selectedName == "None"
                        ? null
                        : existingSettingDbs.First(db => db.FullDbName == selectedName);
                }

                // Select MDBs
                if (DialogResult.OK !=
                    InputChoiceDialog.ShowChecked(
                        $"Please select the MDBs, you want to prepare for {Base.Utils.App.DravarixAddin.Name}.", "Select MDBs",
                        AvevaAdmin.Mdbs, mdb => mdb.Name, out var mdbs))
                {
                    log.AddBlock("Fail: Aborted by user.", 0);
                    return false;
                }

                if (!mdbs.Any())
                {
                    log.AddBlock("Fail: No MDBs selected", 0);
                    return false;
                }

                log.AddLine($"User selected the following MDBs to be prepared for the use of {Base.Utils.App.DravarixAddin.Name}:");

                foreach (var mdb in mdbs)
                {
                    log.AddLine("* " + mdb.Name);
                }

                log.AddEmptyLine();

                // Add Databases
                foreach (var mdb in mdbs)
                {
                    log.AddBlock($"Preparing MDB »{mdb.Name}«", 2);

                    var includedDbs = mdb.Databases;
                    var deferredDbs = mdb.DeferredDatabases;

                    // Enumerable.Repeat with a count of 0 or 1 appends the setting database only
                    // when one was chosen.
                    foreach (var database in DatabaseCheck.AddinDatabases.Concat(Enumerable.Repeat(selectedSettingDb, selectedSettingDb != null ? 1 : 0)))
                    {

                        // Optional add-in databases are skipped; the setting database is filtered
                        // here only if it is itself a DatabaseConfig marked optional.
                        if (database is DatabaseConfig dbConf && dbConf.Optional)
                        {
                            continue;
                        }

                        // Matching is by number, against the MDB's database list read before this
                        // loop.
                        var includedDb = includedDbs.FirstOrDefault(d => d.Number == database.Number);

                        if (includedDb == null)
                        {
                            // Selects the MDB, adds the database, then makes it current at
                            // position mdb.Databases.Count + 1, with the count read when the
                            // command string is built.
                            PmlCommands.RunBatch(
                                $"SET MDB {mdb.Name}",
                                $"ADD {database.FullDbName}",
                                $"CURRENT {database.FullDbName} {mdb.Databases.Count + 1}");

                            log.AddLine($"Added {database.Number} ({database.FullDbName})");
                        }
                        else if (deferredDbs.Contains(includedDb))
                        {
                            PmlCommands.RunBatch(
                                $"SET MDB {mdb.Name}",
                                $"CURRENT {database.FullDbName} {mdb.Databases.Count + 1}");

                            log.AddLine($"Undeferred {database.Number} ({database.FullDbName})");
                        }
                        else
                        {
                            log.AddLine($"Database {database.Number} already inserted.");
                        }

                    }
                    log.AddEmptyLine();
                }
            }
            catch (Exception e)
            {
                log.AddBlock("The following exception occured: " + e.Message, 0);
                return false;
            }
            
            return true;
        }
    }

    public class DatabaseConfig : IAvevaDatabase
    {
        /// <summary>
        /// Each Catalog config registers its number with PmlAddin when it is constructed; other
        /// types register nothing.
        /// </summary>
        public DatabaseConfig(int number, int session, string fullDbName, AvevaDbType avevaDbType, bool optional = false)
        {
            Number = number;
            Session = session;
            FullDbName = fullDbName;
            AvevaDbType = avevaDbType;
            Optional = optional;

            if (AvevaDbType == AvevaDbType.Catalog)
            {
                PmlAddin.RegisterCatalogDb(number);
            }
        }

        public int Number { get; }
        /// <summary>
        /// A negative Session tells DatabaseCheck to skip the session comparison.
        /// </summary>
        public int Session { get; }
        public string FullDbName { get; }
        public AvevaDbType AvevaDbType { get; }
        public bool Optional { get; }
    }
}
