// Stand-in of the CAD host's API (Aveva.Core.Database): element types and attributes as plain data.
// A type knows its name, its hard type and the owner types and database types a set-up declared
// (none declared: any owner, any database). An attribute knows its name, whether it is a pseudo
// attribute or a user-defined one (name ":..."), and the element types it applies to (none: all).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Aveva.Core.Database
{
    public class DbElementType
    {
        private static readonly Dictionary<string, DbElementType> ByName =
            new Dictionary<string, DbElementType>(StringComparer.OrdinalIgnoreCase);

        internal static readonly DbElementType Invalid = new DbElementType("", null);

        private readonly List<DbElementType> Owners = new List<DbElementType>();
        private readonly List<DbType> Databases = new List<DbType>();
        private readonly DbElementType BaseType;

        private DbElementType(string name, DbElementType hardType)
        {
            Name = name;
            BaseType = hardType;
        }

        /// <summary>The type of this name, made on first use (a user-defined type names its hard type).</summary>
        internal static DbElementType Define(string name, DbElementType hardType = null)
        {
            lock (ByName)
            {
                if (!ByName.TryGetValue(name, out var type))
                    ByName[name] = type = new DbElementType(name, hardType);
                return type;
            }
        }

        public static DbElementType GetElementType(string name)
        {
            DbElementTypeInstance.Load();
            lock (ByName)
                return name != null && ByName.TryGetValue(name.Trim(), out var type) ? type : Invalid;
        }

        public static DbElementType[] GetAllElementTypes()
        {
            DbElementTypeInstance.Load();
            lock (ByName)
                return ByName.Values.ToArray();
        }

        public string Name { get; }

        public string ShortName => Name;

        public bool IsValid => Name.Length > 0;

        public DbElementType HardType => BaseType ?? this;

        public DbElementType[] OwnerTypes() => Owners.ToArray();

        public DbType[] DatabaseTypes() =>
            Databases.Count > 0 ? Databases.ToArray() : (DbType[])Enum.GetValues(typeof(DbType));

        internal void AddOwnerType(DbElementType owner)
        {
            if (!Owners.Contains(owner)) Owners.Add(owner);
        }

        internal void AddDatabaseType(DbType type)
        {
            if (!Databases.Contains(type)) Databases.Add(type);
        }

        internal bool MayBeOwnedBy(DbElementType owner) => Owners.Count == 0 || Owners.Contains(owner);

        public override string ToString() => Name;
    }

    public enum DbAttributeType
    {
        UNDEFINED,
        STRING,
        DOUBLE,
        INTEGER,
        BOOL,
        ELEMENT,
        POSITION,
        DIRECTION,
        ORIENTATION,
    }

    public class DbAttribute
    {
        private static readonly Dictionary<string, DbAttribute> ByName =
            new Dictionary<string, DbAttribute>(StringComparer.OrdinalIgnoreCase);

        private readonly HashSet<DbElementType> ElementTypes = new HashSet<DbElementType>();

        private DbAttribute(string name) { Name = name; }

        /// <summary>The attribute of this name, made on first use.</summary>
        internal static DbAttribute Define(string name)
        {
            lock (ByName)
            {
                if (!ByName.TryGetValue(name, out var attribute))
                    ByName[name] = attribute = new DbAttribute(name);
                return attribute;
            }
        }

        /// <summary>The attribute of this name (a user-defined one also without its ':'), else null.</summary>
        public static DbAttribute GetDbAttribute(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            DbAttributeInstance.Load();
            lock (ByName)
                return ByName.TryGetValue(name, out var a) || ByName.TryGetValue(":" + name, out a) ? a : null;
        }

        public string Name { get; }

        public bool IsValid => true;

        public bool IsPseudo { get; internal set; }

        public bool IsUDA => Name.StartsWith(":");

        public bool IsArray { get; internal set; }

        public DbAttributeType Type { get; internal set; }

        /// <summary>The value read while none is stored.</summary>
        internal object Default { get; set; }

        internal void AppliesAlsoTo(DbElementType type) => ElementTypes.Add(type);

        internal bool AppliesTo(DbElementType type) => ElementTypes.Count == 0 || ElementTypes.Contains(type);

        public override string ToString() => Name;
    }
}
