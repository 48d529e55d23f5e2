// Stand-in of the CAD host's API (Aveva.Core.Database): the project, its multiple database (MDB) and
// databases (Db) with numbers, types, files and sessions; the current element; name tables and element
// collections walked over the in-memory tree. A set-up (Stubs.Aveva.HostProject) fills these.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database.Filters;

namespace Aveva.Core.Database
{
    public enum DbType
    {
        ADMIN,
        CATA,
        DESI,
        DRAFT,
        DRAW,
        LEXI,
        PROP,
        VALI,
        Draft = DRAFT,
    }

    public enum DbWriteMode
    {
        ReadOnly,
        ReadWrite,
    }

    public class Project
    {
        internal Project(string name) { Name = name; }

        public static Project CurrentProject { get; internal set; }

        public string Name { get; }
    }

    public class DbSession
    {
        internal DbSession(DateTime date, string user)
        {
            Date = date;
            User = user;
        }

        public DateTime Date { get; }

        public string User { get; }
    }

    public class Db
    {
        internal int LastSequence;
        internal readonly List<DbSession> Sessions = new List<DbSession>();

        internal Db(int number, DbType type, string fileName, DbElementType worldType)
        {
            Number = number;
            Type = type;
            FileName = fileName;
            Worlds.Add(ElementStore.Create(this, worldType, null, 0));
            Sessions.Add(new DbSession(DateTime.UtcNow, Environment.UserName));
        }

        internal int Number { get; }

        internal string FileName { get; }

        /// <summary>The top elements; an administration database may have more than one world.</summary>
        internal readonly List<ElementData> Worlds = new List<ElementData>();

        internal IEnumerable<ElementData> Elements => Worlds.SelectMany(ElementStore.Below);

        internal DbWriteMode Mode { get; set; } = DbWriteMode.ReadWrite;

        public DbType Type { get; }

        public DbSession CurrentSession => Sessions.LastOrDefault();

        public DbSession LatestSessionOnDb => Sessions.OrderBy(s => s.Date).LastOrDefault();

        public DbElement FindElement(string name, DbAttribute attribute) =>
            DbElement.Of(Elements.FirstOrDefault(e =>
                e.Values.TryGetValue(attribute, out var v) && string.Equals(Values.ToText(v), name, StringComparison.OrdinalIgnoreCase)));
    }

    public class MDB
    {
        internal readonly List<Db> Databases = new List<Db>();

        public static MDB CurrentMDB { get; internal set; }

        /// <summary>The administration database holding the MDB element.</summary>
        internal Db Admin { get; set; }

        public DbElement MdbElement { get; internal set; } = DbElement.GetElement();

        public Db GetDB(int number) => Databases.FirstOrDefault(db => db.Number == number);

        public Db[] GetDBArray() => Databases.Where(db => db != Admin).ToArray();

        public Db[] GetDBArray(DbType type) => GetDBArray().Where(db => db.Type == type).ToArray();

        public DbWriteMode WriteMode(DbType type) =>
            GetDBArray(type).Any(db => db.Mode == DbWriteMode.ReadWrite) ? DbWriteMode.ReadWrite : DbWriteMode.ReadOnly;
    }

    /// <summary>The elements of a database that have a value of an attribute (a name), in name order.</summary>
    public class NameTable : IEnumerable, IDisposable
    {
        private readonly DbElement[] Elements;

        private NameTable(DbElement[] elements) { Elements = elements; }

        public static NameTable GetNameTable(Db db, DbAttribute attribute) =>
            new NameTable(db.Elements
                .Where(e => e.Values.TryGetValue(attribute, out var v) && Values.ToText(v).Length > 0)
                .OrderBy(e => Values.ToText(e.Values[attribute]), StringComparer.OrdinalIgnoreCase)
                .Select(DbElement.Of).ToArray());

        public IEnumerator GetEnumerator() => Elements.GetEnumerator();

        public void Dispose() { }
    }

    /// <summary>The elements at and below a root (or the worlds of databases) that a filter lets through.</summary>
    public class DBElementCollection : IEnumerable
    {
        private readonly IEnumerable<ElementData> Roots;
        private readonly BaseFilter Filter;

        public DBElementCollection(DbElement root, BaseFilter filter)
        {
            Roots = root.IsValid ? new[] { root.Data } : new ElementData[0];
            Filter = filter;
        }

        public DBElementCollection(Db[] databases, BaseFilter filter)
        {
            Roots = databases.SelectMany(db => db.Worlds).ToArray();
            Filter = filter;
        }

        public IEnumerator GetEnumerator() => Roots.SelectMany(Walk).GetEnumerator();

        private IEnumerable<DbElement> Walk(ElementData data)
        {
            var element = DbElement.Of(data);
            if (Filter.Valid(element)) yield return element;
            if (!Filter.ScanBelow(element)) yield break;
            foreach (var member in data.Members.ToArray())
                foreach (var below in Walk(member))
                    yield return below;
        }
    }

    public class CurrentElementChangedEventArgs : EventArgs
    {
        internal CurrentElementChangedEventArgs(DbElement element) { Element = element; }

        public DbElement Element { get; }
    }

    public delegate void CurrentElementChangedEventHandler(object sender, CurrentElementChangedEventArgs e);

    /// <summary>The current element; setting it raises CurrentElementChanged.</summary>
    public static class CurrentElement
    {
        private static DbElement element = DbElement.GetElement();

        public static event CurrentElementChangedEventHandler CurrentElementChanged;

        public static DbElement Element
        {
            get => element;
            set
            {
                element = value ?? DbElement.GetElement();
                CurrentElementChanged?.Invoke(null, new CurrentElementChangedEventArgs(element));
            }
        }
    }
}
