// Stand-in of the CAD host's API (Aveva.Core.Database): change events raised by the database's own
// changes, pseudo attributes answered by registered delegates, qualifiers, units and formats for
// numbers, and the one kind of expression/rule the code writes ("Position of =1/2").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Aveva.Core.Geometry;
using Aveva.Core.Utilities.Messaging;

namespace Aveva.Core.Database
{
    public enum DatabaseOperation
    {
        Other,
        GetWork,
        SaveWork,
    }

    public static class DbEvents
    {
        /// <summary>The operation a change belongs to (converts to DatabaseOperation).</summary>
        public struct operation
        {
            internal operation(DatabaseOperation value) { Value = value; }

            internal DatabaseOperation Value { get; }

            public static implicit operator DatabaseOperation(operation o) => o.Value;
        }

        public delegate void ChangeEventHandler(DbRawChanges changes, operation op);

        public delegate void UserChangesEventHandler(DbUserChanges changes);

        private static event ChangeEventHandler Changing;
        private static event ChangeEventHandler Changed;
        private static event UserChangesEventHandler UserChanges;

        public static void AddLocalChangingEventHandler(ChangeEventHandler handler) => Changing += handler;
        public static void RemoveLocalChangingEventHandler(ChangeEventHandler handler) => Changing -= handler;
        public static void AddLocalChangedEventHandler(ChangeEventHandler handler) => Changed += handler;
        public static void RemoveLocalChangedEventHandler(ChangeEventHandler handler) => Changed -= handler;
        public static void AddHandleUserChanges(UserChangesEventHandler handler) => UserChanges += handler;
        public static void RemoveHandleUserChanges(UserChangesEventHandler handler) => UserChanges -= handler;

        /// <summary>A whole-database operation such as GetWork: raised with no element changes.</summary>
        internal static void RaiseOperation(DatabaseOperation op)
        {
            Changing?.Invoke(new DbRawChanges(), new operation(op));
            Changed?.Invoke(new DbRawChanges(), new operation(op));
        }

        internal static void RaiseCreated(DbElement element)
        {
            var raw = new DbRawChanges { Created = { element }, TopCreated = { element } };
            Changed?.Invoke(raw, new operation(DatabaseOperation.Other));
            UserChanges?.Invoke(new DbUserChanges { Creations = { element }, MemberChanges = { element.Owner } });
        }

        internal static void RaiseDeleting(DbElement element, DbElement[] deleted, DbElement owner)
        {
            var raw = new DbRawChanges { TopDeleted = { element } };
            raw.Deleted.AddRange(deleted);
            Changing?.Invoke(raw, new operation(DatabaseOperation.Other));
        }

        internal static void RaiseDeleted(DbElement element, DbElement[] deleted, DbElement owner)
        {
            var raw = new DbRawChanges { TopDeleted = { element }, Modified = { owner } };
            raw.Deleted.AddRange(deleted);
            Changed?.Invoke(raw, new operation(DatabaseOperation.Other));
            var user = new DbUserChanges { MemberChanges = { owner } };
            user.Deletions.AddRange(deleted);
            UserChanges?.Invoke(user);
        }

        internal static void RaiseModifying(DbElement element, DbAttribute attribute) =>
            Changing?.Invoke(new DbRawChanges { Modified = { element } }, new operation(DatabaseOperation.Other));

        internal static void RaiseModified(DbElement element, DbAttribute attribute)
        {
            Changed?.Invoke(new DbRawChanges { Modified = { element } }, new operation(DatabaseOperation.Other));
            UserChanges?.Invoke(new DbUserChanges { Modified = { element }, Attributes = { (element, attribute) } });
        }

        internal static void RaiseMoved(DbElement element, DbElement oldOwner, DbElement newOwner)
        {
            Changed?.Invoke(new DbRawChanges { Modified = { element, oldOwner, newOwner } }, new operation(DatabaseOperation.Other));
            UserChanges?.Invoke(new DbUserChanges { Moved = { element }, MemberChanges = { oldOwner, newOwner } });
        }
    }

    /// <summary>The elements one change touched, as the raw (local) change events give them.</summary>
    public class DbRawChanges
    {
        internal readonly List<DbElement> Created = new List<DbElement>();
        internal readonly List<DbElement> TopCreated = new List<DbElement>();
        internal readonly List<DbElement> Deleted = new List<DbElement>();
        internal readonly List<DbElement> TopDeleted = new List<DbElement>();
        internal readonly List<DbElement> Modified = new List<DbElement>();
        private int NextCreationIndex;

        internal DbRawChanges() { }

        public bool isModified(DbElement element) => Modified.Contains(element);
        public bool isDeleted(DbElement element) => Deleted.Contains(element);
        public bool isTopLevelCreate(DbElement element) => TopCreated.Contains(element);
        public bool isTopLevelDelete(DbElement element) => TopDeleted.Contains(element);

        /// <summary>The next created element; the null element after the last.</summary>
        public DbElement NextCreation() =>
            NextCreationIndex < Created.Count ? Created[NextCreationIndex++] : DbElement.GetElement();
    }

    /// <summary>The elements one change touched, as the user change events give them.</summary>
    public class DbUserChanges
    {
        internal readonly List<DbElement> Creations = new List<DbElement>();
        internal readonly List<DbElement> Deletions = new List<DbElement>();
        internal readonly List<DbElement> Modified = new List<DbElement>();
        internal readonly List<DbElement> Moved = new List<DbElement>();
        internal readonly List<DbElement> MemberChanges = new List<DbElement>();
        internal readonly List<(DbElement, DbAttribute)> Attributes = new List<(DbElement, DbAttribute)>();

        internal DbUserChanges() { }

        public DbElement[] GetCreations() => Creations.ToArray();
        public DbElement[] GetDeletions() => Deletions.ToArray();
        public DbElement[] GetModified() => Modified.ToArray();
        public DbElement[] GetMoved() => Moved.ToArray();
        public DbElement[] GetMemberChanges() => MemberChanges.ToArray();
        public bool IsAttributeModified(DbElement element, DbAttribute attribute) => Attributes.Contains((element, attribute));
    }

    /// <summary>Attributes whose values the add-in computes: registered delegates answer reads and writes.</summary>
    public static class DbPseudoAttribute
    {
        public delegate string GetStringDelegate(DbElement element, DbAttribute attribute, DbQualifier qualifier);
        public delegate double GetDoubleDelegate(DbElement element, DbAttribute attribute, DbQualifier qualifier);
        public delegate DbElement GetRefDelegate(DbElement element, DbAttribute attribute, DbQualifier qualifier);
        public delegate void SetStringDelegate(DbElement element, DbAttribute attribute, string value);

        private static readonly Dictionary<DbAttribute, Func<DbElement, DbAttribute, DbQualifier, object>> Getters =
            new Dictionary<DbAttribute, Func<DbElement, DbAttribute, DbQualifier, object>>();

        private static readonly Dictionary<(DbAttribute, DbElementType), SetStringDelegate> Setters =
            new Dictionary<(DbAttribute, DbElementType), SetStringDelegate>();

        public static void AddGetStringAttribute(DbAttribute attribute, GetStringDelegate getter) => Getters[attribute] = (e, a, q) => getter(e, a, q);
        public static void AddGetDoubleAttribute(DbAttribute attribute, GetDoubleDelegate getter) => Getters[attribute] = (e, a, q) => getter(e, a, q);
        public static void AddGetRefAttribute(DbAttribute attribute, GetRefDelegate getter) => Getters[attribute] = (e, a, q) => getter(e, a, q);

        public static void AddSetStringAttribute(DbAttribute attribute, DbElementType type, SetStringDelegate setter) =>
            Setters[(attribute, type)] = setter;

        internal static object Get(DbElement element, DbAttribute attribute, DbQualifier qualifier) =>
            Getters.TryGetValue(attribute, out var getter) ? getter(element, attribute, qualifier ?? new DbQualifier()) : attribute.Default;

        internal static void Set(DbElement element, DbAttribute attribute, object value)
        {
            if (!Setters.TryGetValue((attribute, element.GetElementType()), out var setter))
                throw DbElement.Error(7, $"Attribute {attribute.Name} cannot be set on {element.GetElementType().Name}");
            setter(element, attribute, Values.ToText(value));
        }
    }

    public class DbQualifier
    {
        private readonly List<object> Items = new List<object>();

        public DbElement wrtQualifier { get; set; }

        public void Add(string value) => Items.Add(value);

        public void Add(int value) => Items.Add(value);

        /// <summary>The first text given (a P-line key, ...), or null.</summary>
        internal string Text => Items.OfType<string>().FirstOrDefault();
    }

    public enum DbUnits
    {
        DEFAULT,
        MM,
        MILLIMETRES,
        METRES,
        INCH,
        DEGREES,
        KG,
        Default = DEFAULT,
        Millimetres = MILLIMETRES,
        Metres = METRES,
    }

    public enum DbDimension
    {
        LENGTH,
        ANGLE,
        MASS,
        Distance = LENGTH,
        Angle = ANGLE,
        MassKg = MASS,
    }

    public class DbDoubleUnits
    {
        private DbDoubleUnits(DbUnits units) { StandardUnits = units; }

        public static DbDoubleUnits GetUnits(DbUnits units) => new DbDoubleUnits(units);

        public DbUnits StandardUnits { get; }

        /// <summary>How many of the dimension's base units (mm, degree, kg) one of these is.</summary>
        internal double Factor => StandardUnits == DbUnits.METRES ? 1000 : StandardUnits == DbUnits.INCH ? 25.4 : 1;

        internal string Suffix =>
            StandardUnits == DbUnits.METRES ? "m" : StandardUnits == DbUnits.INCH ? "in"
            : StandardUnits == DbUnits.MM || StandardUnits == DbUnits.MILLIMETRES ? "mm" : StandardUnits == DbUnits.KG ? "kg" : "";
    }

    public class DbDoubleDimension
    {
        private DbDoubleDimension(DbDimension dimension) { Dimension = dimension; }

        public static DbDoubleDimension GetDimension(DbDimension dimension) => new DbDoubleDimension(dimension);

        internal DbDimension Dimension { get; }

        /// <summary>The user's units of this dimension: millimetres, degrees, kilograms.</summary>
        public DbDoubleUnits CurrentUnits => DbDoubleUnits.GetUnits(
            Dimension == DbDimension.LENGTH ? DbUnits.MM : Dimension == DbDimension.ANGLE ? DbUnits.DEGREES : DbUnits.KG);
    }

    public class DbFormat
    {
        public static DbFormat Create() => new DbFormat();

        /// <summary>The user's formats: "DISTANCEFMT", "ANGLEFMT", "MASSFMT".</summary>
        public static DbFormat GetFormat(string name)
        {
            var dimension = DbDoubleDimension.GetDimension(
                name == "ANGLEFMT" ? DbDimension.ANGLE : name == "MASSFMT" ? DbDimension.MASS : DbDimension.LENGTH);
            return new DbFormat { Dimension = dimension, Units = dimension.CurrentUnits };
        }

        public DbDoubleDimension Dimension { get; set; }

        public DbDoubleUnits Units { get; set; }
    }

    public class DbDouble
    {
        private readonly double Value;
        private readonly DbDoubleUnits Units;

        private DbDouble(double value, DbDoubleUnits units)
        {
            Value = value;
            Units = units;
        }

        public static DbDouble Create(double value) => new DbDouble(value, null);

        public static DbDouble Create(double value, DbDoubleUnits units) => new DbDouble(value, units);

        /// <summary>The value in the format's units, with their suffix.</summary>
        public string ToString(DbFormat format)
        {
            var value = Value * (Units?.Factor ?? 1) / (format?.Units?.Factor ?? 1);
            return value.ToString("0.##", CultureInfo.InvariantCulture) + (format?.Units?.Suffix ?? "");
        }
    }

    public enum DbRuleStatus
    {
        Enable,
        Disable,
    }

    public enum DbExpressionType
    {
        PositionOfOtherItem,
        OrientationOfOtherItem,
    }

    /// <summary>An expression "ATTRIBUTE of ELEMENT" (the element by name or reference).</summary>
    public class DbExpression
    {
        internal DbAttribute Attribute { get; private set; }

        internal DbElement Element { get; private set; }

        /// <summary>
        /// Accepts only three words: an attribute ("Position", "Orientation" or an attribute name),
        /// then "of", then an element name. Any other text fails with a message, whereas the host's
        /// parser reads general expressions.
        /// </summary>
        public static bool Parse(string text, out DbExpression expression, out PdmsMessage message)
        {
            expression = null;
            message = null;
            var parts = (text ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var attribute = parts.Length == 3 && parts[1].Equals("of", StringComparison.OrdinalIgnoreCase)
                ? parts[0].Equals("Position", StringComparison.OrdinalIgnoreCase) ? DbAttributeInstance.POS
                : parts[0].Equals("Orientation", StringComparison.OrdinalIgnoreCase) ? DbAttributeInstance.ORI
                : DbAttribute.GetDbAttribute(parts[0]) : null;
            var element = parts.Length == 3 ? DbElement.GetElement(parts[2]) : DbElement.GetElement();
            if (attribute == null || !element.IsValid)
            {
                message = new PdmsMessage($"Cannot parse expression '{text}'");
                return false;
            }
            expression = new DbExpression { Attribute = attribute, Element = element };
            return true;
        }

        /// <summary>The value for an element: positions and orientations as seen from that element's owner.</summary>
        internal object Evaluate(DbElement target)
        {
            var wrt = new DbQualifier { wrtQualifier = target.Owner };
            if (Attribute == DbAttributeInstance.POS) return Element.GetPosition(Attribute, wrt);
            if (Attribute == DbAttributeInstance.ORI) return Element.GetOrientation(Attribute, wrt);
            return Element.GetAttribute(Attribute);
        }
    }

    public class DbRule
    {
        internal DbExpression Expression { get; private set; }

        internal DbRuleStatus Status { get; private set; }

        public static DbRule CreateDbRule(DbExpression expression, DbRuleStatus status, DbExpressionType type) =>
            new DbRule { Expression = expression, Status = status };
    }
}
