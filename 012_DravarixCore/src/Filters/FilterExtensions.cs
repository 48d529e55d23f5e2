/*
 * Extension helpers that inspect Aveva database filters. They read the parts of TypeFilter,
 * AndFilter, OrFilter, BelowType and BelowOrAtType that are not public through reflection, then
 * use them to list a filter's element types, its sub-filters and, most importantly, the set of
 * database types a filter can match. ElementLookup uses GetDbTypesOrNull to limit which databases
 * it searches. A null result means no database set could be derived from the filter.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;
using Aveva.Core.Database.Filters;
using Dravarix.Base.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TypeFilter = Aveva.Core.Database.Filters.TypeFilter;

namespace Dravarix.Core.Filters
{
    internal static class FilterExtensions
    {
        /// <summary>
        /// An empty input yields a TrueFilter that accepts everything, not an empty TypeFilter that
        /// would match nothing.
        /// </summary>
        public static BaseFilter UnionFilter(this IEnumerable<DbElementType> types)
        {
            TypeFilter filter = new TypeFilter();
            var isEmpty = true;
            foreach (var type in types)
            {
                filter.Add(type);
                isEmpty = false;
            }
            return isEmpty ? new TrueFilter() : (BaseFilter)filter;
        }

        public static bool Contains(this TypeFilter filter, DbElementType type)
        {
            // Match is given the filter's internal type table, which GetTypes reads through
            // reflection.
            return filter.Match(type, GetTypes(filter));
        }

        public static IEnumerable<DbElementType> EnumTypes(this TypeFilter filter)
        {
            var t = GetTypes(filter);
            // The element types are the values of the filter's internal Hashtable.
            return t.Values.Cast<DbElementType>();
        }

        public static IEnumerable<BaseFilter> EnumSubFilters(this OrFilter filter)
        {
            return GetSubFilters(filter).Cast<BaseFilter>();
        }

        public static IEnumerable<BaseFilter> EnumSubFilters(this AndFilter filter)
        {
            return GetSubFilters(filter).Cast<BaseFilter>();
        }

        /// <summary>
        /// Maps a filter to the database types its matches can live in: FalseFilter gives an empty
        /// set, AND intersects, OR unions, type filters map each element type to its databases, and
        /// owner or ancestor filters use the types of the owner or ancestor. Any other filter
        /// returns null.
        /// </summary>
        public static HashSet<DbType> GetDbTypesOrNull(this BaseFilter filter)
        {
            return
                filter is FalseFilter ? new HashSet<DbType>() :
                filter is AndFilter andFilter ? GetConjunctionDbTypesOrNull(andFilter) :
                filter is OrFilter orFilter ? GetDisjunctionDbTypesOrNull(orFilter) :
                filter is DBTypeFilter dbTypeFilter ? GetDbTypes(dbTypeFilter) :
                filter is TypeFilter typeFilter ? GetElementDbTypesOrNull(typeFilter) :
                filter is OwnerTypeFilter ownerTypeFilter ? GetElementDbTypesOrNull(ownerTypeFilter.OwnerFilter) :
                filter is BelowType belowType ? GetElementDbTypesOrNull(belowType.GetAncestorFilter()) :
                (filter is BelowOrAtType belowOrAtType ? GetElementDbTypesOrNull(belowOrAtType.GetAncestorFilter()) :
                filter is BelowFilter belowFilter ? GetDbTypesOrNull(belowFilter.Filter) :
                filter is BelowOrAtFilter belowOrAtFilter ? GetDbTypesOrNull(belowOrAtFilter.Filter) :
                /*default*/ (null));
        }

        private static HashSet<DbType> GetConjunctionDbTypesOrNull(this AndFilter andFilter)
        {
            // Intersects the sub-filters' sets, starting from null, the same value returned for a
            // filter whose types cannot be derived.
            return andFilter.EnumSubFilters()
                .Select(GetDbTypesOrNull)
                .Aggregate((HashSet<DbType>)null, CollectionExtensions.Intersection);
        }

        private static HashSet<DbType> GetDisjunctionDbTypesOrNull(this OrFilter orFilter)
        {
            // Unions the sub-filters' sets starting from an empty set, so an OR with no
            // sub-filters gives an empty set.
            return orFilter.EnumSubFilters()
                .Select(GetDbTypesOrNull)
                .Aggregate(new HashSet<DbType>(), CollectionExtensions.Union);
        }


        private static HashSet<DbType> GetDbTypes(this DBTypeFilter filter)
        {
            return new HashSet<DbType>(1) { filter.Type };
        }

        /// <summary>
        /// Collects every database type that any listed element type can appear in; the result is a
        /// set in every case, possibly empty.
        /// </summary>
        private static HashSet<DbType> GetElementDbTypesOrNull(this TypeFilter filter)
        {
            var set = new HashSet<DbType>();
            foreach (DbElementType type in filter.EnumTypes())
            {
                foreach (var t in type.DatabaseTypes())
                    set.Add((DbType)t);
            }
            return set;
        }

        private static Hashtable GetTypes(this TypeFilter filter)
        {
            // Reads the non-public m_types Hashtable of the TypeFilter through reflection.
            return (Hashtable)typeof(TypeFilter).InvokeMember("m_types",
               BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetField | BindingFlags.GetProperty,
               null,
               filter,
               null);
        }

        private static ICollection GetSubFilters(this OrFilter filter)
        {
            // AndFilter and OrFilter both keep their operands in a non-public field named
            // mFilters, read here through reflection.
            return (ICollection)typeof(OrFilter).InvokeMember("mFilters",
                    BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetField | BindingFlags.GetProperty,
                    null,
                    filter,
                    null);
        }

        private static ICollection GetSubFilters(this AndFilter filter)
        {
            return (ICollection)typeof(AndFilter).InvokeMember("mFilters",
                    BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetField | BindingFlags.GetProperty,
                    null,
                    filter,
                    null);
        }

        private static TypeFilter GetAncestorFilter(this BelowOrAtType filter)
        {
            // BelowOrAtType and BelowType keep their ancestor TypeFilter in a non-public
            // mTypeFilter field.
            return (TypeFilter)typeof(BelowOrAtType).InvokeMember("mTypeFilter",
                BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetField | BindingFlags.GetProperty,
                null,
                filter,
                null);
        }

        private static TypeFilter GetAncestorFilter(this BelowType filter)
        {
            return (TypeFilter)typeof(BelowType).InvokeMember("mTypeFilter",
                BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetField | BindingFlags.GetProperty,
                null,
                filter,
                null);
        }
    }
}
