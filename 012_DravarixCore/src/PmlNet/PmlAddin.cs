/*
 * Base class for the add-in's PML entry object. Catalog database numbers are collected in shared
 * static state. A one-time Startup then initialises the add-in with them, runs the database and
 * licence checks and records the outcome in static flags. Numbers must be registered or replaced
 * before Startup, because Startup reads the set only once. The PML-callable logging and element
 * methods run their bodies only when DebugCheck returns true, and they report any exception as a
 * warning.
 */
using Aveva.Core.Database;
using Aveva.Core.PMLNet;
using Dravarix.Base.Addin;
using Dravarix.Base.Utils.App;
using Dravarix.Core.App;
using Dravarix.Core.Events;
using Dravarix.Core.Setup;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using DatabaseCheck = Dravarix.Core.Setup.DatabaseCheck;
using StartupWarnings = Dravarix.Base.Utils.App.StartupWarnings;

namespace Dravarix.Core.PmlNet
{
    public abstract class PmlAddin
    {
        /// <summary>
        /// Static, so it is shared by every subclass and instance; the first Startup call sets it
        /// to false for good, and every later call returns false without doing anything.
        /// </summary>
        protected static bool FirstLoad { get; private set; } = true;

        /// <summary>
        /// Holds the result of DatabaseCheck.CheckAll from the first Startup and stays false until
        /// then.
        /// </summary>
        protected static bool DatabaseCheckSuccessful { get; private set; } = false;

        /// <summary>
        /// A set, so registering the same number twice keeps one entry; Startup passes it on sorted
        /// ascending.
        /// </summary>
        private static HashSet<int> CatalogDatabaseNumbers { get; } = new HashSet<int>();

        /// <summary>
        /// Clears both the catalog numbers and DatabaseCheck.AddinDatabases, so calling it with no
        /// arguments leaves no catalog numbers registered.
        /// </summary>
        public static void ReplaceDatabaseChecks(params int[] newCatalogDatabaseNumbers)
        {
            CatalogDatabaseNumbers.Clear();
            CatalogDatabaseNumbers.UnionWith(newCatalogDatabaseNumbers);
            DatabaseCheck.AddinDatabases = Array.Empty<DatabaseConfig>();
        }

        public static void RegisterCatalogDb(double dbnumber)
        {
            // PML passes numbers as doubles; Math.Round uses banker's rounding, so 12.4 gives 12,
            // 12.5 gives 12 and 13.5 gives 14.
            CatalogDatabaseNumbers.Add((int)Math.Round(dbnumber));
        }

        private static bool DebugCheck()
        {
            return false;
        }

        private static void Element_CurrentElementChanged(object sender, Base.Addin.Elements.CurrentElementEventArgs e)
        {
        }

        private static void PrintAttributes(Elements.IElement element)
        {
            if (!(element is Elements.Element elm)) return;

            // DbAttributeInstance
            foreach (var info in typeof(DbAttributeInstance).GetFields(
                BindingFlags.Static | BindingFlags.Public))
            {
                var attr = (DbAttribute)info.GetValue(null);
                if (elm.DbElement.IsAttributeValid(attr))
                {
                    var typeName = attr.Type.ToString();
                    if (attr.IsArray)
                    {
                        typeName += " array";
                    }
                }
            }
        }

        private static void SetXY(Elements.IElement element, double x, double y)
        {
            var XY = new double[] { x, y };
            var values = element.Attributes["XYPS"].DoubleArrayValue;
        }

        /// <summary>
        /// E.g. {1.5, 2} gives "[ 1.5 2 ]" and an empty array gives "[ ]".
        /// </summary>
        private static string ArrayToString(double[] array)
        {
            var builder = new StringBuilder();
            builder.Append("[");
            foreach (var value in array)
            {
                builder.Append(" ");
                builder.Append(value);
            }
            builder.Append(" ]");
            return builder.ToString();
        }

        protected bool Startup(string pmllibDirectory, Action setupAction)
        {
            if (!FirstLoad)
            {
                DravarixLog.Info("Startup was called again.");
                return false;
            }

            FirstLoad = false;

            // This action must perform AddinIdentifier setup to ensure other database checks work.
            setupAction();

            // Sorting makes registration order irrelevant; numbers registered after this call are
            // never seen.
            AvevaAddin.Initialize(pmllibDirectory, CatalogDatabaseNumbers.OrderBy(v => v).ToArray());
            Base.Utils.App.Startup.LoadStaticConstructors(typeof(RuntimeWrapper));

            // Queues the startup warnings to be shown once the first form loads, rather than
            // showing them here.
            FirstFormLoadActions.Add(StartupWarnings.ShowIfAnyAndClear);

            // The database check result is only stored; the licence check alone decides the return
            // value, so Startup can return true after a failed database check.
            DatabaseCheckSuccessful = DatabaseCheck.CheckAll();

            return LicenseCheck.CheckSilently();
        }

        [PmlNetCallable]
        public void BeginLogDatabase()
        {
            // Each PML-callable method below follows this pattern: no effect unless DebugCheck is
            // true, and failures become warnings instead of reaching PML.
            if (DebugCheck())
            {
                ExceptionHandling.WarnAndIgnoreException(() =>
                {
                    DatabaseEvents.UserChanges += DatabaseEvents_UserChanges;
                }, "Unhandled Exception");
            }
        }

        [PmlNetCallable]
        public void EndLogDatabase()
        {
            if (DebugCheck())
            {
                ExceptionHandling.WarnAndIgnoreException(() =>
                {
                    DatabaseEvents.UserChanges -= DatabaseEvents_UserChanges;
                }, "Unhandled Exception");
            }
        }

        private void DatabaseEvents_UserChanges(object sender, DbUserChangesEventArgs e)
        {
        }

        [PmlNetCallable]
        public void BeginLogCEChanges()
        {
            if (DebugCheck())
            {
                ExceptionHandling.WarnAndIgnoreException(() =>
                {
                    Base.Addin.Elements.Current.ElementChanged += Element_CurrentElementChanged;
                }, "Unhandled Exception");
            }
        }

        [PmlNetCallable]
        public void EndLogCEChanges()
        {
            if (DebugCheck())
            {
                ExceptionHandling.WarnAndIgnoreException(() =>
                {
                    Base.Addin.Elements.Current.ElementChanged -= Element_CurrentElementChanged;
                }, "Unhandled Exception");
            }
        }

        [PmlNetCallable]
        public void PrintAttributes(string elementName)
        {
            if (DebugCheck())
            {
                ExceptionHandling.WarnAndIgnoreException(() =>
                {
                    var element = Elements.ElementFactory.GetOrNull(elementName);
                    PrintAttributes(element);
                }, "Unhandled Exception");
            }
        }

        [PmlNetCallable]
        public void SetXY(string elementName, double x, double y)
        {
            if (DebugCheck())
            {
                ExceptionHandling.WarnAndIgnoreException(() =>
                {
                    var element = Elements.ElementFactory.GetOrNull(elementName);
                    SetXY(element, x, y);
                }, "Unhandled Exception");
            }
        }
    }
}
