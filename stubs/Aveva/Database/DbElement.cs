// Stand-in of the CAD host's API (Aveva.Core.Database): the in-memory element database.
// DbElement is a value-like handle on an element of a tree kept in memory; each element holds one
// attribute store (attribute -> value). Reads convert between the stored value and the asked type;
// a few attributes are worked out from the tree (names, references, database data, world transform).
// Pseudo attributes call the delegates registered in DbPseudoAttribute. Every change raises DbEvents.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Aveva.Core.Geometry;
using Aveva.Core.Utilities.Messaging;

namespace Aveva.Core.Database
{
    /// <summary>The data of one element; handles (DbElement) point at it.</summary>
    internal sealed class ElementData
    {
        internal Db Db;
        internal int Sequence;
        internal DbElementType Type;
        internal ElementData Owner;
        internal readonly List<ElementData> Members = new List<ElementData>();
        internal readonly Dictionary<DbAttribute, object> Values = new Dictionary<DbAttribute, object>();
        internal readonly Dictionary<DbAttribute, DbRule> Rules = new Dictionary<DbAttribute, DbRule>();
        internal bool Deleted;
        internal IntPtr Core;
    }

    public class DbElement : IEquatable<DbElement>
    {
        internal readonly ElementData Data;

        internal DbElement(ElementData data) { Data = data; }

        internal static DbElement Of(ElementData data) => new DbElement(data);

        /// <summary>The null element (no element at all).</summary>
        public static DbElement GetElement() => new DbElement(null);

        /// <summary>Finds an element by name ("/NAME"), by reference ("=db/seq") or "/*", "/*M" and "/*T" (worlds).</summary>
        public static DbElement GetElement(string name) => new DbElement(ElementStore.Find(name));

        public static DbElement GetElement(int[] refNo) =>
            new DbElement(refNo == null || refNo.Length < 2 ? null : ElementStore.Find(refNo[0], refNo[1]));

        public bool IsNull => Data == null;

        public bool IsValid => Data != null && !Data.Deleted;

        public int[] RefNo() => Data == null ? new[] { 0, 0 } : new[] { Data.Db.Number, Data.Sequence };

        public int DbNo() => Data?.Db.Number ?? 0;

        public DbElementType GetElementType() => Data?.Type ?? DbElementType.Invalid;

        #region Hierarchy

        public DbElement Owner => Of(Live()?.Owner);

        public DbElement[] Members() => Live()?.Members.Select(Of).ToArray() ?? new DbElement[0];

        public DbElement FirstMember() => Of(Live()?.Members.FirstOrDefault());

        public DbElement FirstMember(DbElementType type) => Of(Live()?.Members.FirstOrDefault(m => m.Type == type));

        public DbElement LastMember() => Of(Live()?.Members.LastOrDefault());

        public DbElement Next() => Sibling(1, null);

        public DbElement Next(DbElementType type) => Sibling(1, type);

        public DbElement Previous => Sibling(-1, null);

        private DbElement Sibling(int step, DbElementType type)
        {
            var owner = Live()?.Owner;
            if (owner == null) return GetElement();
            for (int i = owner.Members.IndexOf(Data) + step; i >= 0 && i < owner.Members.Count; i += step)
                if (type == null || owner.Members[i].Type == type)
                    return Of(owner.Members[i]);
            return GetElement();
        }

        #endregion

        #region Create, delete, move

        public DbElement CreateFirst(DbElementType type) => Create(Live(), type, 0);

        public DbElement CreateLast(DbElementType type) => Create(Live(), type, Live()?.Members.Count ?? 0);

        public DbElement CreateAfter(DbElementType type)
        {
            var owner = Live()?.Owner;
            return Create(owner, type, owner == null ? 0 : owner.Members.IndexOf(Data) + 1);
        }

        private static DbElement Create(ElementData owner, DbElementType type, int index)
        {
            if (owner == null) throw Error(2, "Cannot create an element here");
            if (!type.MayBeOwnedBy(owner.Type))
                throw Error(3, $"{type.Name} cannot be a member of {owner.Type.Name}");
            var element = Of(ElementStore.Create(owner.Db, type, owner, index));
            DbEvents.RaiseCreated(element);
            DraftCommands.AddDraftPoint(element);
            return element;
        }

        public void Delete()
        {
            var data = Live() ?? throw Error(1, "Element does not exist");
            if (data.Owner == null) throw Error(4, "Cannot delete a world");
            var deleted = ElementStore.Below(data).Select(Of).ToArray();
            var owner = Of(data.Owner);
            DbEvents.RaiseDeleting(this, deleted, owner);
            data.Owner.Members.Remove(data);
            foreach (var d in deleted) d.Data.Deleted = true;
            DbEvents.RaiseDeleted(this, deleted, owner);
        }

        /// <summary>Moves this element to be the last member of <paramref name="newOwner"/>.</summary>
        public void InsertAfterLast(DbElement newOwner)
        {
            var data = Live() ?? throw Error(1, "Element does not exist");
            var target = newOwner.Live() ?? throw Error(1, "Owner does not exist");
            if (ElementStore.Below(data).Contains(target)) throw Error(5, "Cannot move an element below itself");
            if (!data.Type.MayBeOwnedBy(target.Type))
                throw Error(3, $"{data.Type.Name} cannot be a member of {target.Type.Name}");
            var oldOwner = Of(data.Owner);
            data.Owner?.Members.Remove(data);
            target.Members.Add(data);
            data.Owner = target;
            DbEvents.RaiseMoved(this, oldOwner, newOwner);
        }

        #endregion

        #region Attributes

        public bool IsAttributeValid(DbAttribute attribute) =>
            IsValid && attribute != null && attribute.IsValid && (attribute.IsPseudo || attribute.AppliesTo(Data.Type));

        public bool AtDefault(DbAttribute attribute) => !Live(attribute).Values.ContainsKey(attribute);

        public void SetAttributeDefault(DbAttribute attribute)
        {
            var data = Live(attribute);
            if (data.Values.ContainsKey(attribute)) Change(attribute, () => data.Values.Remove(attribute));
        }

        /// <summary>Keeps the rule and, when it is enabled, sets the attribute to the rule's value.</summary>
        public void SetRule(DbAttribute attribute, DbRule rule)
        {
            Live(attribute).Rules[attribute] = rule;
            if (rule.Status == DbRuleStatus.Enable) Store(attribute, rule.Expression.Evaluate(this));
        }

        public void SetAttribute(DbAttribute attribute, string value) => Store(attribute, value ?? "");
        public void SetAttribute(DbAttribute attribute, double value) => Store(attribute, value);
        public void SetAttribute(DbAttribute attribute, int value) => Store(attribute, value);
        public void SetAttribute(DbAttribute attribute, bool value) => Store(attribute, value);
        public void SetAttribute(DbAttribute attribute, double[] value) => Store(attribute, (double[])value.Clone());
        public void SetAttribute(DbAttribute attribute, int[] value) => Store(attribute, (int[])value.Clone());
        public void SetAttribute(DbAttribute attribute, DbElement value) => Store(attribute, value ?? GetElement());
        public void SetAttribute(DbAttribute attribute, DbElement[] value) => Store(attribute, (DbElement[])value.Clone());
        public void SetAttribute(DbAttribute attribute, Position value) => Store(attribute, value);
        public void SetAttribute(DbAttribute attribute, Direction value) => Store(attribute, value);
        public void SetAttribute(DbAttribute attribute, Orientation value) => Store(attribute, value);

        private void Store(DbAttribute attribute, object value)
        {
            var data = Live(attribute);
            if (attribute.IsPseudo)
            {
                DbPseudoAttribute.Set(this, attribute, value);
                return;
            }
            if (!attribute.AppliesTo(data.Type)) throw Error(201, $"Attribute {attribute.Name} is not valid for {data.Type.Name}");
            if (attribute == DbAttributeInstance.NAME && value is string name && name.Length > 0)
            {
                var holder = ElementStore.FindByName(name);
                if (holder != null && holder != data) throw Error(6, $"Name {name} already exists");
            }
            Change(attribute, () => data.Values[attribute] = value);
            // A section's end joined to a joint: the joint refers back to the section.
            if ((attribute == DbAttributeInstance.JOIS || attribute == DbAttributeInstance.JOIE) && value is DbElement joint && joint.IsValid
                && DbAttributeInstance.CREF.AppliesTo(joint.Data.Type))
                joint.Store(DbAttributeInstance.CREF, this);
        }

        private void Change(DbAttribute attribute, Action change)
        {
            DbEvents.RaiseModifying(this, attribute);
            change();
            DbEvents.RaiseModified(this, attribute);
        }

        /// <summary>The value as stored, the pseudo attribute's answer or the value worked out from the tree.</summary>
        private object Read(DbAttribute attribute, DbQualifier qualifier)
        {
            var data = Live(attribute);
            if (attribute.IsPseudo) return DbPseudoAttribute.Get(this, attribute, qualifier);
            if (!attribute.AppliesTo(data.Type)) throw Error(201, $"Attribute {attribute.Name} is not valid for {data.Type.Name}");
            if (data.Values.TryGetValue(attribute, out var value)) return value;
            return Derived.Value(this, attribute, qualifier);
        }

        public object GetAttribute(DbAttribute attribute) => Read(attribute, null);

        public string GetString(DbAttribute attribute) => Values.ToText(Read(attribute, null));
        public string GetString(DbAttribute attribute, DbQualifier qualifier) => Values.ToText(Read(attribute, qualifier));
        public string GetAsString(DbAttribute attribute) => Values.ToText(Read(attribute, null));
        public string[] GetAsStringArray(DbAttribute attribute) => Values.ToTextArray(Read(attribute, null));
        public double GetDouble(DbAttribute attribute) => Values.ToDouble(Read(attribute, null));
        public double GetDouble(DbAttribute attribute, DbQualifier qualifier) => Values.ToDouble(Read(attribute, qualifier));
        public int GetInteger(DbAttribute attribute) => (int)Math.Round(Values.ToDouble(Read(attribute, null)));
        public bool GetBool(DbAttribute attribute) => Values.ToBool(Read(attribute, null));
        public double[] GetDoubleArray(DbAttribute attribute) => Values.ToDoubles(Read(attribute, null));
        public double[] GetDoubleArray(DbAttribute attribute, DbQualifier qualifier) => Values.ToDoubles(Read(attribute, qualifier));
        public int[] GetIntegerArray(DbAttribute attribute) => Values.ToDoubles(Read(attribute, null)).Select(d => (int)Math.Round(d)).ToArray();

        public bool GetValidIntegerArray(DbAttribute attribute, ref int[] values)
        {
            if (!IsAttributeValid(attribute)) return false;
            values = GetIntegerArray(attribute);
            return true;
        }

        public DbElement GetElement(DbAttribute attribute) => Read(attribute, null) as DbElement ?? GetElement();

        public DbElement[] GetElementArray(DbAttribute attribute) =>
            Read(attribute, null) is DbElement[] elements ? (DbElement[])elements.Clone() : new DbElement[0];

        public Position GetPosition(DbAttribute attribute) => GetPosition(attribute, null);

        public Position GetPosition(DbAttribute attribute, DbQualifier qualifier) =>
            Derived.Wrt(this, qualifier, Values.ToPosition(Read(attribute, qualifier)));

        public Direction GetDirection(DbAttribute attribute) => GetDirection(attribute, null);

        public Direction GetDirection(DbAttribute attribute, DbQualifier qualifier) =>
            Derived.Wrt(this, qualifier, Values.ToDirection(Read(attribute, qualifier)));

        public Orientation GetOrientation(DbAttribute attribute) => GetOrientation(attribute, null);

        public Orientation GetOrientation(DbAttribute attribute, DbQualifier qualifier) =>
            Derived.Wrt(this, qualifier, Values.ToOrientation(Read(attribute, qualifier)));

        #endregion

        /// <summary>The host's native element behind this one: the pointer the native core's elGoto takes.</summary>
        internal unsafe void* CoreValue() => (void*)DraftCommands.CoreValue(Live() ?? throw Error(1, "Element does not exist"));

        internal ElementData Live() => IsValid ? Data : null;

        private ElementData Live(DbAttribute attribute)
        {
            if (attribute == null) throw new ArgumentNullException(nameof(attribute));
            return Live() ?? throw Error(1, "Element does not exist");
        }

        internal static PdmsException Error(int number, string text) => new PdmsException(new PdmsError(2, number, text));

        public bool Equals(DbElement other) => !(other is null) && other.Data == Data;

        public override bool Equals(object obj) => Equals(obj as DbElement);

        public override int GetHashCode() => Data?.GetHashCode() ?? 0;

        /// <summary>Handles to the same element are equal; the null element also equals null.</summary>
        public static bool operator ==(DbElement a, DbElement b) =>
            a is null || a.IsNull ? b is null || b.IsNull : a.Equals(b);

        public static bool operator !=(DbElement a, DbElement b) => !(a == b);

        public override string ToString() => IsNull ? "Nulref" : Derived.FullName(Data);
    }

    /// <summary>Conversions between stored values and the types the getters ask for.</summary>
    internal static class Values
    {
        internal static string ToText(object value)
        {
            switch (value)
            {
                case null: return "";
                case string s: return s;
                case bool b: return b ? "TRUE" : "FALSE";
                case double d: return d.ToString("0.###", CultureInfo.InvariantCulture);
                case int i: return i.ToString(CultureInfo.InvariantCulture);
                case DbElement e: return e.IsNull ? "Nulref" : e.ToString();
                case Array a: return string.Join(" ", ToTextArray(a));
                default: return value.ToString();
            }
        }

        internal static string[] ToTextArray(object value) =>
            value is Array a && !(value is string) ? a.Cast<object>().Select(ToText).ToArray()
            : value is string s ? s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
            : value == null ? new string[0] : new[] { ToText(value) };

        internal static double ToDouble(object value)
        {
            switch (value)
            {
                case double d: return d;
                case int i: return i;
                case bool b: return b ? 1 : 0;
                case string s: return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var r) ? r : 0;
                case double[] a: return a.Length > 0 ? a[0] : 0;
                case int[] a: return a.Length > 0 ? a[0] : 0;
                default: return 0;
            }
        }

        internal static bool ToBool(object value) =>
            value is string s ? s.Equals("TRUE", StringComparison.OrdinalIgnoreCase) : ToDouble(value) != 0;

        internal static double[] ToDoubles(object value)
        {
            switch (value)
            {
                case double[] a: return (double[])a.Clone();
                case int[] a: return a.Select(i => (double)i).ToArray();
                case Position p: return new[] { p.X, p.Y, p.Z };
                case Direction d: return new[] { d.East, d.North, d.Up };
                case null: return new double[0];
                default: return new[] { ToDouble(value) };
            }
        }

        internal static Position ToPosition(object value) =>
            value as Position ?? (value is double[] a && a.Length >= 3 ? Position.Create(a[0], a[1], a[2]) : Position.Create());

        internal static Direction ToDirection(object value) =>
            value as Direction ?? (value is double[] a && a.Length >= 3 ? Direction.Create(a[0], a[1], a[2]) : Direction.Create());

        internal static Orientation ToOrientation(object value) => value as Orientation ?? Orientation.Create();
    }
}
