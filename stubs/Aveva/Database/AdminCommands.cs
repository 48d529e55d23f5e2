// Stand-in of the CAD host's administration module (Aveva.Core.Database): the administration commands the add-in's
// set-up sends, taken where the host runs in that module (module key ADM), on the DB, team and MDB elements of the
// administration database (names "/*TEAM", "/*TEAM/NAME"):
// - "CREATE DB TEAM/NAME TYPE ACCESS MODE DBNO NUMBER [with ...]" makes the database's DB element (NUMBDB, TYPEDB) in
//   its team, in no MDB; the database's own contents (the world the "with" part names) are not made, as nothing here reads them;
// - "SET MDB /NAME" chooses the MDB the next commands change;
// - "ADD TEAM/NAME" puts a database into that MDB as a deferred one (in its DBLSFU and DEFERD);
// - "CURRENT TEAM/NAME POSITION" makes a database of that MDB current (out of DEFERD) at a position of its DBLSFU.
// A team, database or MDB that does not exist, a database number or name in use, or an ADD of a database the MDB
// holds is an error. Other commands are not taken here.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Aveva.Core.Utilities.CommandLine;

namespace Aveva.Core.Database
{
    internal static class AdminCommands
    {
        private static readonly Regex CreateDb = new Regex(@"^\s*CREATE\s+DB\s+(\S+)/(\S+)\s+(\w+)\s+ACCESS\s+\w+\s+DBNO\s+(\d+)\b", RegexOptions.IgnoreCase);

        private static readonly Regex SetMdb = new Regex(@"^\s*SET\s+MDB\s+(\S+)\s*$", RegexOptions.IgnoreCase);

        private static readonly Regex Add = new Regex(@"^\s*ADD\s+(\S+)\s*$", RegexOptions.IgnoreCase);

        private static readonly Regex Current = new Regex(@"^\s*CURRENT\s+(\S+)\s+(\d+)\s*$", RegexOptions.IgnoreCase);

        private static DbElement mdb = DbElement.GetElement();

        /// <summary>Runs an administration command; false where the host is in another module or the command is none of these.</summary>
        internal static bool Run(string command)
        {
            if (!Command.Variables.TryGetValue("comModuleCache.modKey", out var module) || !"ADM".Equals(module as string, StringComparison.OrdinalIgnoreCase))
                return false;
            Match match;
            if ((match = CreateDb.Match(command)).Success)
            {
                var team = Find("/*" + match.Groups[1].Value, DbElementTypeInstance.TEAM);
                var name = "/*" + match.Groups[1].Value + "/" + match.Groups[2].Value;
                var number = int.Parse(match.Groups[4].Value);
                if (DbElement.GetElement(name).IsValid) throw DbElement.Error(501, $"Database {name} already exists");
                if (ElementStore.All.Any(e => e.Type == DbElementTypeInstance.DB && DbElement.Of(e).GetInteger(DbAttribute.GetDbAttribute("NUMBDB")) == number))
                    throw DbElement.Error(502, $"Database number {number} is in use");
                var db = team.CreateLast(DbElementTypeInstance.DB);
                db.SetAttribute(DbAttributeInstance.NAME, name);
                db.SetAttribute(DbAttribute.GetDbAttribute("NUMBDB"), number);
                db.SetAttribute(DbAttribute.GetDbAttribute("TYPEDB"), match.Groups[3].Value.ToUpperInvariant());
            }
            else if ((match = SetMdb.Match(command)).Success)
            {
                mdb = Find(match.Groups[1].Value, DbElementTypeInstance.MDB);
            }
            else if ((match = Add.Match(command)).Success)
            {
                var db = Find("/*" + match.Groups[1].Value, DbElementTypeInstance.DB);
                var listed = Mdb().GetElementArray(DbAttributeInstance.DBLSFU);
                if (listed.Contains(db)) throw DbElement.Error(503, $"Database {match.Groups[1].Value} is already in the MDB");
                mdb.SetAttribute(DbAttributeInstance.DBLSFU, listed.Concat(new[] { db }).ToArray());
                mdb.SetAttribute(DbAttributeInstance.DEFERD, mdb.GetElementArray(DbAttributeInstance.DEFERD).Concat(new[] { db }).ToArray());
            }
            else if ((match = Current.Match(command)).Success)
            {
                var db = Find("/*" + match.Groups[1].Value, DbElementTypeInstance.DB);
                var listed = Mdb().GetElementArray(DbAttributeInstance.DBLSFU).ToList();
                if (!listed.Remove(db)) throw DbElement.Error(504, $"Database {match.Groups[1].Value} is not in the MDB");
                listed.Insert(Math.Min(Math.Max(int.Parse(match.Groups[2].Value), 1), listed.Count + 1) - 1, db);
                mdb.SetAttribute(DbAttributeInstance.DBLSFU, listed.ToArray());
                mdb.SetAttribute(DbAttributeInstance.DEFERD, mdb.GetElementArray(DbAttributeInstance.DEFERD).Where(d => !d.Equals(db)).ToArray());
            }
            else
            {
                return false;
            }
            return true;
        }

        private static DbElement Find(string name, DbElementType type)
        {
            var element = DbElement.GetElement(name);
            return element.IsValid && element.GetElementType() == type ? element : throw DbElement.Error(500, $"{type.Name} {name} not found");
        }

        private static DbElement Mdb() => mdb.IsValid ? mdb : throw DbElement.Error(505, "No MDB set");
    }
}
