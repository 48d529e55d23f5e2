// Stand-in of the CAD host: not part of the host's API, but the stand-in's own set-up, used by tests,
// the start example and tries to do what the host and its project would have done before the add-in
// runs: open a project (a folder with a pmllib directory), add databases, declare element types,
// attributes and owner rules, make elements with attribute values, and raise the application's events.
// Elements are made through the stand-in's host API, so the database raises its change events as usual.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Aveva.Core;
using Aveva.Core.Database;
using Aveva.Core.Geometry;
using Aveva.Core.Utilities.CommandLine;
using Aveva.Core3D.Graphics;
using Aveva.Pdms.Shared;

namespace Stubs.Aveva
{
    public static class HostProject
    {
        /// <summary>
        /// Starts a new project in a folder, forgetting the previous one (its elements become invalid), under its code
        /// (three letters, as "LIS"; the project's name is the same):
        /// the project, its MDB (in an administration database with an MDB world and a team world) and
        /// the folder's "pmllib" directory, which is made and returned. The host runs in a module (its key
        /// in the host's global !!comModuleCache.modKey; the design module has a main 3D view, MainView), and the current
        /// element is the MDB world. The host
        /// program is named by Aveva.Core's PdmsVersion; its assemblies are loaded and its services registered.
        /// </summary>
        public static string Open(string projectCode, string folder, string mdbName = "/MDB", string module = "DES")
        {
            PdmsVersion.Set("AVEVA E3D Design", "3.1.0");
            global::Aveva.ApplicationFramework.Presentation.PresentationServices.Start();
            foreach (var assembly in new[] { "DruidNet", "Aveva.E3D.Interaction.Common", "Aveva.Core3D.Interaction.Common", "Aveva.Core3D.Interaction.Generic" })
                Assembly.Load(assembly);
            foreach (var old in ElementStore.All.ToArray()) old.Deleted = true;
            var mdb = new MDB();
            mdb.Admin = new Db(0, DbType.ADMIN, Path.Combine(folder, "admin"), DbElementTypeInstance.MDBW);
            mdb.Admin.Worlds.Add(ElementStore.Create(mdb.Admin, DbElementTypeInstance.TEAMWORLD, null, 0));
            mdb.Databases.Add(mdb.Admin);
            Project.CurrentProject = new Project(projectCode);
            MDB.CurrentMDB = mdb;
            mdb.MdbElement = Create(DbElement.Of(mdb.Admin.Worlds[0]), DbElementTypeInstance.MDB, mdbName);
            Command.History.Clear();
            Command.Variables.Clear();
            Command.Functions.Clear();
            Command.Variables["comModuleCache.modKey"] = module;
            // The module's event-driven graphics controller takes the pick packets given to it; aid numbers count from 1.
            var aidNumber = 0;
            Packets.Clear();
            Command.Methods["edgCntrl.add"] = packet =>
            {
                Packets.Add(packet);
                return true;
            };
            Command.Methods["aidNumbers.add"] = description => (double)++aidNumber;
            MainView.Open(module);
            CurrentElement.Element = DbElement.Of(mdb.Admin.Worlds[0]);
            Selection.CurrentSelection.Select(new DbElement[0]);
            DrawListManager.Instance.CurrentDrawList.Elements.Clear();
            DrawListManager.Instance.CurrentDrawList.Highlighted.Clear();
            var pmllib = Path.Combine(folder, "pmllib");
            Directory.CreateDirectory(pmllib);
            return pmllib;
        }

        /// <summary>
        /// Adds a database "TEAM/NAME" of a type to the MDB: its DB element (NUMBDB, TYPEDB) "/*TEAM/NAME" in the team
        /// "/*TEAM", named as the host names administration elements, listed in the MDB's DBLSFU. Returns the database's world.
        /// </summary>
        public static DbElement AddDatabase(int number, DbType type, string name)
        {
            var mdb = MDB.CurrentMDB ?? throw new InvalidOperationException("Open a project first.");
            var db = new Db(number, type, Path.Combine(Path.GetDirectoryName(mdb.Admin.FileName), name.Replace('/', '_') + "_" + number),
                DbElementTypeInstance.WORLD);
            mdb.Databases.Add(db);
            var teamName = "/*" + name.Split('/')[0];
            var team = DbElement.GetElement(teamName);
            if (!team.IsValid) team = Create(DbElement.Of(mdb.Admin.Worlds[1]), DbElementTypeInstance.TEAM, teamName);
            var dbElement = Create(team, DbElementTypeInstance.DB, "/*" + name,
                (DbAttribute.GetDbAttribute("NUMBDB"), number), (DbAttribute.GetDbAttribute("TYPEDB"), type.ToString()));
            mdb.MdbElement.SetAttribute(DbAttributeInstance.DBLSFU, mdb.MdbElement.GetElementArray(DbAttributeInstance.DBLSFU).Concat(new[] { dbElement }).ToArray());
            return DbElement.Of(db.Worlds[0]);
        }

        /// <summary>The next element made in a database gets this sequence number, its reference being =NUMBER/SEQUENCE.</summary>
        public static void SetNextSequence(int databaseNumber, int sequence) => MDB.CurrentMDB.GetDB(databaseNumber).LastSequence = sequence - 1;

        /// <summary>An element type; a user-defined one (":NAME") is based on a hard type.</summary>
        public static DbElementType DefineElementType(string name, DbElementType hardType = null) => DbElementType.Define(name, hardType);

        /// <summary>
        /// The members' types may then be created only below these owner types (and the others declared),
        /// and DbElementType.OwnerTypes() lists them. Declare the rules before the add-in's code first
        /// sorts elements by type: its type filters take the owner types when they are made.
        /// </summary>
        public static void AllowMembers(DbElementType owner, params DbElementType[] members)
        {
            foreach (var member in members) member.AddOwnerType(owner);
        }

        /// <summary>The type's elements belong in databases of these types (none declared: any).</summary>
        public static void PlaceIn(DbElementType type, params DbType[] databaseTypes)
        {
            foreach (var databaseType in databaseTypes) type.AddDatabaseType(databaseType);
        }

        /// <summary>
        /// An attribute (a user-defined one is named ":NAME"); a pseudo attribute is answered by the
        /// delegates registered through DbPseudoAttribute. Restricted to the element types given (none: all).
        /// </summary>
        public static DbAttribute DefineAttribute(string name, bool pseudo = false, params DbElementType[] elementTypes)
        {
            var attribute = DbAttribute.Define(name);
            attribute.IsPseudo = pseudo;
            foreach (var type in elementTypes) attribute.AppliesAlsoTo(type);
            return attribute;
        }

        /// <summary>Makes an element as the last member of an owner, with a name ("/NAME", or none) and attribute values.</summary>
        public static DbElement Create(DbElement owner, DbElementType type, string name = null, params (DbAttribute Attribute, object Value)[] values)
        {
            var element = owner.CreateLast(type);
            if (name != null) element.SetAttribute(DbAttributeInstance.NAME, name);
            foreach (var (attribute, value) in values) Set(element, attribute, value);
            return element;
        }

        /// <summary>Sets an attribute through the setter that fits the value's type.</summary>
        public static void Set(DbElement element, DbAttribute attribute, object value)
        {
            switch (value)
            {
                case string v: element.SetAttribute(attribute, v); break;
                case double v: element.SetAttribute(attribute, v); break;
                case int v: element.SetAttribute(attribute, v); break;
                case bool v: element.SetAttribute(attribute, v); break;
                case double[] v: element.SetAttribute(attribute, v); break;
                case int[] v: element.SetAttribute(attribute, v); break;
                case DbElement v: element.SetAttribute(attribute, v); break;
                case DbElement[] v: element.SetAttribute(attribute, v); break;
                case Position v: element.SetAttribute(attribute, v); break;
                case Direction v: element.SetAttribute(attribute, v); break;
                case Orientation v: element.SetAttribute(attribute, v); break;
                default: throw new ArgumentException($"No setter for a value of type {value?.GetType().Name ?? "null"}.", nameof(value));
            }
        }

        /// <summary>
        /// A global function !!NAME(ARGUMENT) of a PML library in the project's pmllib, as the host loads it; the body
        /// takes the argument's text and reports an error by a PdmsException. Replacements of PML libraries the code calls define theirs here.
        /// </summary>
        public static void DefinePmlFunction(string name, Action<string> body) => Command.Functions[name] = body;

        /// <summary>The value of a PML expression of the forms the command runner knows (null for others).</summary>
        public static object EvaluatePml(string expression) => Command.Evaluate(expression);

        /// <summary>object NAME(): an instance of a class of a PML.NET assembly loaded by "import".</summary>
        public static object CreatePmlNetObject(string className) => Command.CreateObject(className);

        /// <summary>The pick packets given to the event-driven graphics controller (!!edgCntrl.add), as given.</summary>
        public static IReadOnlyList<string> PickPackets => Packets;

        private static readonly List<string> Packets = new List<string>();

        /// <summary>The text the host's status bar shows.</summary>
        public static string StatusBarText => global::Aveva.ApplicationFramework.Presentation.PresentationServices.StatusBarText;

        /// <summary>The PML command lines run so far, in order.</summary>
        public static IReadOnlyList<string> Commands => Command.History;

        /// <summary>The names of the undo transactions started so far ("" for a significant event).</summary>
        public static IReadOnlyList<string> UndoTransactions => global::Aveva.Core.Utilities.Undo.UndoTransaction.Started;

        /// <summary>Reloads the databases: raises the change events with DatabaseOperation.GetWork.</summary>
        public static void GetWork() => DbEvents.RaiseOperation(DatabaseOperation.GetWork);

        /// <summary>Closes the program: PdmsApplication.BeforeFinished, then Finished.</summary>
        public static void Exit() => PdmsApplication.Finish();

        /// <summary>Selects elements in the graphics (Selection.SelectionChanged).</summary>
        public static void Select(params DbElement[] elements) => Selection.CurrentSelection.Select(elements);

        /// <summary>Adds an element to the draw list (DrawListManager.Changed).</summary>
        public static void Draw(DbElement element) => DrawListManager.Instance.Add(element);

        /// <summary>Removes an element from the draw list (DrawListManager.Changed).</summary>
        public static void Erase(DbElement element) => DrawListManager.Instance.Remove(element);

        /// <summary>Adds a colour to the colour table (Colours.ColourTable()).</summary>
        public static void DefineColour(int index, int red, int green, int blue) => Colours.Table.Add(new Colour(index, red, green, blue));

        /// <summary>Registers a UI command under its key (CommandManager.Instance.Commands[key]).</summary>
        public static void AddCommand(string key, global::Aveva.ApplicationFramework.Presentation.Command command) =>
            global::Aveva.ApplicationFramework.Presentation.CommandManager.Instance.Commands.ByKey[key] = command;

        /// <summary>Whether the draw list shows an element highlighted.</summary>
        public static bool IsHighlighted(DbElement element) => DrawListManager.Instance.CurrentDrawList.Highlighted.Contains(element);
    }
}
