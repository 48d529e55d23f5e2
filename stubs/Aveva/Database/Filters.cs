// Stand-in of the CAD host's API (Aveva.Core.Database.Filters): the filters DBElementCollection asks,
// element by element, whether to take an element (Valid) and whether to look below it (ScanBelow).
// Field names m_types, mFilters and mTypeFilter are read by the project's code through reflection.
using System;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;

namespace Aveva.Core.Database.Filters
{
    /// <summary>
    /// Each filter answers Valid (take the element) and ScanBelow (look below it), and BaseFilter
    /// lets every filter look below unless it overrides this. AndFilter and OrFilter ask their
    /// members with All and Any, so an empty AndFilter takes every element and an empty OrFilter
    /// takes none. TypeFilter keys its types by name, but a type matches only if it is the same
    /// instance stored under that name. The Below filters walk the owners up to the first invalid
    /// one. The attribute filters test only where the attribute is valid for the element. Clone
    /// copies any filters held inside a filter as well.
    /// </summary>
    public abstract class BaseFilter : ICloneable
    {
        public abstract bool Valid(DbElement element);

        public virtual bool ScanBelow(DbElement element) => true;

        public abstract object Clone();

        public virtual string FilterToString() => ToString();
    }

    public class TrueFilter : BaseFilter
    {
        public override bool Valid(DbElement element) => true;
        public override object Clone() => new TrueFilter();
        public override string ToString() => "true";
    }

    public class FalseFilter : BaseFilter
    {
        public override bool Valid(DbElement element) => false;
        public override bool ScanBelow(DbElement element) => false;
        public override object Clone() => new FalseFilter();
        public override string ToString() => "false";
    }

    /// <summary>Elements of any of the given types.</summary>
    public class TypeFilter : BaseFilter
    {
        private readonly Hashtable m_types = new Hashtable();

        public TypeFilter(params DbElementType[] types)
        {
            foreach (var type in types) Add(type);
        }

        public DbElementType[] types => m_types.Values.Cast<DbElementType>().ToArray();

        public void Add(DbElementType type) => m_types[type.Name] = type;

        public bool Match(DbElementType type, Hashtable types) => type != null && types.ContainsKey(type.Name) && types[type.Name] == type;

        public override bool Valid(DbElement element) => Match(element.GetElementType(), m_types);

        public override object Clone() => new TypeFilter(types);

        public override string ToString() => "type in (" + string.Join(" ", types.Select(t => t.Name)) + ")";
    }

    public class AndFilter : BaseFilter
    {
        private readonly ArrayList mFilters = new ArrayList();

        public AndFilter(params BaseFilter[] filters) => mFilters.AddRange(filters);

        public BaseFilter[] filters => mFilters.Cast<BaseFilter>().ToArray();

        public BaseFilter First => filters.FirstOrDefault();

        public void Add(BaseFilter filter) => mFilters.Add(filter);

        public override bool Valid(DbElement element) => filters.All(f => f.Valid(element));

        public override bool ScanBelow(DbElement element) => filters.All(f => f.ScanBelow(element));

        public override object Clone() => new AndFilter(filters.Select(f => (BaseFilter)f.Clone()).ToArray());

        public override string ToString() => "(" + string.Join(" and ", filters.Select(f => f.FilterToString())) + ")";
    }

    public class OrFilter : BaseFilter
    {
        private readonly ArrayList mFilters = new ArrayList();

        public OrFilter(params BaseFilter[] filters) => mFilters.AddRange(filters);

        public BaseFilter[] filters => mFilters.Cast<BaseFilter>().ToArray();

        public void Add(BaseFilter filter) => mFilters.Add(filter);

        public override bool Valid(DbElement element) => filters.Any(f => f.Valid(element));

        public override bool ScanBelow(DbElement element) => filters.Any(f => f.ScanBelow(element));

        public override object Clone() => new OrFilter(filters.Select(f => (BaseFilter)f.Clone()).ToArray());

        public override string ToString() => "(" + string.Join(" or ", filters.Select(f => f.FilterToString())) + ")";
    }

    /// <summary>Elements in databases of a type.</summary>
    public class DBTypeFilter : BaseFilter
    {
        public DBTypeFilter(DbType type) { Type = type; }

        public DbType Type { get; }

        public override bool Valid(DbElement element) => element.IsValid && element.Data.Db.Type == Type;

        public override bool ScanBelow(DbElement element) => element.IsValid && element.Data.Db.Type == Type;

        public override object Clone() => new DBTypeFilter(Type);
    }

    /// <summary>Elements with an owner (at any level) that the filter takes.</summary>
    public class BelowFilter : BaseFilter
    {
        public BelowFilter(BaseFilter filter) { Filter = filter; }

        public BaseFilter Filter { get; }

        public override bool Valid(DbElement element)
        {
            for (var owner = element.Owner; owner.IsValid; owner = owner.Owner)
                if (Filter.Valid(owner)) return true;
            return false;
        }

        public override object Clone() => new BelowFilter((BaseFilter)Filter.Clone());
    }

    public class BelowOrAtFilter : BaseFilter
    {
        public BelowOrAtFilter(BaseFilter filter) { Filter = filter; }

        public BaseFilter Filter { get; }

        public override bool Valid(DbElement element) => Filter.Valid(element) || new BelowFilter(Filter).Valid(element);

        public override object Clone() => new BelowOrAtFilter((BaseFilter)Filter.Clone());
    }

    /// <summary>Elements with an owner (at any level) of one of the types.</summary>
    public class BelowType : BaseFilter
    {
        private readonly TypeFilter mTypeFilter;

        public BelowType(DbElementType[] types) { mTypeFilter = new TypeFilter(types); }

        public override bool Valid(DbElement element) => new BelowFilter(mTypeFilter).Valid(element);

        public override object Clone() => new BelowType(mTypeFilter.types);
    }

    public class BelowOrAtType : BaseFilter
    {
        private readonly TypeFilter mTypeFilter;

        public BelowOrAtType(DbElementType[] types) { mTypeFilter = new TypeFilter(types); }

        public override bool Valid(DbElement element) => new BelowOrAtFilter(mTypeFilter).Valid(element);

        public override object Clone() => new BelowOrAtType(mTypeFilter.types);
    }

    public enum TestOperator
    {
        Equal,
        NotEqual,
    }

    public enum FilterOperator
    {
        Like,
    }

    /// <summary>Base of the filters on one attribute of the element.</summary>
    public abstract class AttributeFilter : BaseFilter
    {
        protected AttributeFilter(DbAttribute attribute) { Attribute = attribute; }

        public DbAttribute Attribute { get; }

        public override bool Valid(DbElement element) => element.IsAttributeValid(Attribute) && Test(element);

        protected abstract bool Test(DbElement element);
    }

    public class AttributeRefFilter : AttributeFilter
    {
        private readonly DbElement Reference;

        public AttributeRefFilter(DbAttribute attribute, DbElement reference) : base(attribute) { Reference = reference; }

        protected override bool Test(DbElement element) => element.GetElement(Attribute) == Reference;

        public override object Clone() => new AttributeRefFilter(Attribute, Reference);
    }

    public class AttributeValueFilter : AttributeFilter
    {
        private readonly TestOperator Operator;
        private readonly string Value;

        public AttributeValueFilter(DbAttribute attribute, TestOperator op, string value) : base(attribute)
        {
            Operator = op;
            Value = value;
        }

        protected override bool Test(DbElement element) =>
            string.Equals(element.GetAsString(Attribute), Value, StringComparison.OrdinalIgnoreCase) == (Operator == TestOperator.Equal);

        public override object Clone() => new AttributeValueFilter(Attribute, Operator, Value);
    }

    /// <summary>String attributes matching a pattern with * and ? wildcards, in any case.</summary>
    public class AttributeStringFilter : AttributeFilter
    {
        private readonly FilterOperator Operator;
        private readonly string Pattern;

        public AttributeStringFilter(DbAttribute attribute, FilterOperator op, string pattern) : base(attribute)
        {
            Operator = op;
            Pattern = pattern;
        }

        protected override bool Test(DbElement element) =>
            Regex.IsMatch(element.GetString(Attribute),
                "^" + Regex.Escape(Pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);

        public override object Clone() => new AttributeStringFilter(Attribute, Operator, Pattern);
    }

    public class AttributeTrueFilter : AttributeFilter
    {
        public AttributeTrueFilter(DbAttribute attribute) : base(attribute) { }

        protected override bool Test(DbElement element) => element.GetBool(Attribute);

        public override object Clone() => new AttributeTrueFilter(Attribute);
    }

    public class AttributeFalseFilter : AttributeFilter
    {
        public AttributeFalseFilter(DbAttribute attribute) : base(attribute) { }

        protected override bool Test(DbElement element) => !element.GetBool(Attribute);

        public override object Clone() => new AttributeFalseFilter(Attribute);
    }
}
