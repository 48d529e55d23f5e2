/*
 * Custom Aveva filter classes used to build element lookups: exact hard-type matching, non-null
 * reference checks, negation and owner-type matching, plus a small entry point for combining
 * filters with AND and OR. Each filter supplies Valid to test one element and, where needed,
 * ScanBelow to decide whether the search should descend into an element's children. Equals and
 * GetHashCode compare the exact runtime type and the filter's settings, so filters with the same
 * settings count as equal.
 */
using Aveva.Core.Database;
using Aveva.Core.Database.Filters;
using Dravarix.Core.Elements;
using System;

namespace Dravarix.Core.Filters
{
    /// <summary>
    /// Matches elements whose element type has exactly HardType as its hard type; the BelowType
    /// base, built from HardType's owner types, also limits matches to elements below one of those
    /// owners.
    /// </summary>
    internal class HardTypeFilter : BelowType
    {
        public readonly DbElementType HardType;

        public HardTypeFilter(DbElementType hardType)
            : base(hardType.OwnerTypes())
        {
            HardType = hardType ?? throw new ArgumentNullException(nameof(hardType));
        }

        public override object Clone()
        {
            return new HardTypeFilter(HardType);
        }

        public override bool Valid(DbElement ele)
        {
            return
                base.Valid(ele)
                && HardType.Equals(ele.GetElementType().HardType);
        }

        public override bool Equals(object o)
        {
            return o.GetType() == typeof(HardTypeFilter)
                && HardType.Equals(((HardTypeFilter)o).HardType);
        }

        public override int GetHashCode()
        {
            return HardType.GetHashCode();
        }

        public override string ToString() => $"Hardtype eq {HardType.Name}";
    }

    internal class NonNullReferenceFilter : BaseFilter
    {
        public readonly DbAttribute Attribute;

        public NonNullReferenceFilter(DbAttribute attribute)
        {
            Attribute = attribute ?? throw new ArgumentNullException(nameof(attribute));
        }

        public override object Clone()
        {
            return new NonNullReferenceFilter(Attribute);
        }

        /// <summary>
        /// A reference can be set at any depth, so every subtree is searched.
        /// </summary>
        public override bool ScanBelow(DbElement element) => true;

        public override bool Valid(DbElement ele)
        {
            DbElement attr = ele.GetElement(Attribute);
            // The element passes when the reference differs from the Null element; it also passes
            // when GetElement returns null.
            return attr == null || !attr.Equals(Null);
        }

        public override bool Equals(object o)
        {
            return o.GetType() == typeof(NonNullReferenceFilter)
                && Attribute.Equals(((NonNullReferenceFilter)o).Attribute);
        }

        public override int GetHashCode()
        {
            return Attribute.GetHashCode();
        }

        public override string ToString()
        {
            return $"{Attribute.Name} ne {Null}";
        }

        /// <summary>
        /// DbElement.GetElement() with no arguments, the value that references are compared against
        /// and that ToString prints.
        /// </summary>
        readonly static DbElement Null = DbElement.GetElement();
    }

    internal class NotFilter : BaseFilter
    {
        public BaseFilter Filter { get; }

        public NotFilter(BaseFilter filter)
        {
            Filter = filter ?? throw new ArgumentNullException(nameof(filter));
        }

        public override bool Valid(DbElement ele) => !Filter.Valid(ele);

        /// <summary>
        /// The inner filter's ScanBelow cannot be reused: a subtree where nothing matches the inner
        /// filter is exactly where every element matches the negation.
        /// </summary>
        public override bool ScanBelow(DbElement ele) => true;

        public override object Clone() => new NotFilter(Filter);

        public override bool Equals(object o) =>
            o.GetType() == typeof(NotFilter) && ((NotFilter)o).Filter.Equals(Filter);

        public override int GetHashCode() => -784008401 + Filter.GetHashCode();

        public override string ToString() => $"not ({Filter})";
    }

    internal class OwnerTypeFilter : BaseFilter
    {
        public OwnerTypeFilter(DbElementType ownerType)
        {
            OwnerFilter = new TypeFilter(ownerType);
        }

        OwnerTypeFilter(TypeFilter filter)
        {
            OwnerFilter = filter;
        }

        public TypeFilter OwnerFilter { get; }

        /// <summary>
        /// Clone builds a new TypeFilter from the owner filter's types.
        /// </summary>
        public override object Clone() => new OwnerTypeFilter(new TypeFilter(OwnerFilter.types));

        public override bool Valid(DbElement ele)
        {
            var owner = ele.Owner;
            // Elements without an owner never match.
            if (owner.IsNull)
                return false;
            return OwnerFilter.Valid(owner);
        }

        public override bool ScanBelow(DbElement element)
        {
            // The search must enter an element that matches the owner filter, since its children
            // are candidates, and any element the owner filter would itself search below.
            if (OwnerFilter.Valid(element))
                return true;
            if (OwnerFilter.ScanBelow(element))
                return true;
            return false;
        }

        public override bool Equals(object o) =>
            o.GetType() == typeof(OwnerTypeFilter) && OwnerFilter.Equals(((OwnerTypeFilter)o).OwnerFilter);

        public override int GetHashCode() => OwnerFilter.GetHashCode();
    }

    internal static class Simplifications
    {
        /// <summary>
        /// All filter combining goes through these two entry points, which hand off to the
        /// conjunction and disjunction simplifiers.
        /// </summary>
        public static BaseFilter And(BaseFilter left, BaseFilter right) => ConjunctionSimplifications.And(left, right);
        public static BaseFilter Or(BaseFilter left, BaseFilter right) => DisjunctionSimplifications.Or(left, right);

        /// <summary>
        /// Shared constant filters; TheFalseFilter is the starting value when sub-filters are OR'd
        /// together.
        /// </summary>
        internal static readonly TrueFilter TheTrueFilter = new TrueFilter();
        internal static readonly FalseFilter TheFalseFilter = new FalseFilter();
    }
}
