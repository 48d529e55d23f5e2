/*
 * Finds elements of one interface type T across the databases of the current MDB, and builds
 * narrower searches from that starting point. Each ElementLookup holds three criteria: a fast
 * BaseFilter tested on the raw DbElement, an optional slow predicate tested on the T wrapper, and
 * the set of database types whose databases are searched. The query-building methods never change
 * an instance; each returns a new lookup whose filters are combined and whose database set is
 * narrowed. CollectAll and CollectNames route through InternalCollectAll, which walks each allowed
 * database's name table and applies the fast filter before the slow one.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;
using Aveva.Core.Database.Filters;
using Dravarix.Core.Elements;
using Dravarix.Base.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Dravarix.Core.Filters
{
    public class ElementLookup<T> : IElementLookup where T : IElement
    {
        /// <summary>
        /// Only databases of these types are opened by InternalCollectAll, so narrowing this set
        /// skips whole databases.
        /// </summary>
        private readonly HashSet<DbType> AllowedDbTypes;
        private readonly DbAttribute LookupAttribute; // the attribute used for elements that have a unique name
        /// <summary>
        /// The fast filter, tested directly on DbElement values before any wrapper is built.
        /// </summary>
        private readonly BaseFilter Filter;
        private readonly Predicate<T> SlowFilter; // applied last, after fast aveva filters, and inheritance checks

        /// <summary>
        /// The starting lookup takes its filter and database types from T's type hierarchy, has no
        /// slow predicate, and looks elements up by NAME.
        /// </summary>
        public ElementLookup()
            : this(TypeHierarchy.GetFilterForInterface(typeof(T)), null, TypeHierarchy.GetDatabaseTypesForInterface(typeof(T)), DbAttributeInstance.NAME)
        { }

        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        private ElementLookup(BaseFilter filter, Predicate<T> slowFilter, HashSet<DbType> allowedDbTypes, DbAttribute attribute)
        {
            // Filter and attribute are required and throw on null, while slowFilter may be null to
            // mean no predicate.
            Filter = filter ?? throw new ArgumentNullException(nameof(filter));
            SlowFilter = slowFilter;
            AllowedDbTypes = allowedDbTypes;
            LookupAttribute = attribute ?? throw new ArgumentNullException(nameof(attribute));
        }

        public bool IsValid(IElement elem)
        {
            // The element must be both a T and an Element, because the fast filter needs the
            // underlying DbElement; anything else is rejected.
            if (elem is T tElem && elem is Element ecol)
            {
                // The cheap filter runs first, so the predicate only sees elements that already
                // pass it.
                if (!Filter.Valid(ecol.DbElement))
                    return false;
                if (SlowFilter != null && !SlowFilter(tElem))
                    return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Walks up the Owner chain from element itself and returns the nearest element that
        /// IsValid accepts, or false with null once the top is passed.
        /// </summary>
        public bool IsValidOrHasValidOwner(IElement element, out IElement validElement)
        {
            while (element != null)
            {
                if (IsValid(element))
                {
                    validElement = element;
                    return true;
                }
                element = element.Owner;
            }
            validElement = null;
            return false;
        }

        public void CollectAll(Action<T> action)
        {
            Action<DbElement> filter;
            // Choosing between two lambdas here keeps the SlowFilter null check out of the
            // per-element path.
            if (SlowFilter == null)
                filter = dbElem =>
                {
                    // TryGetAs builds the T wrapper, and elements that cannot be wrapped as T are
                    // skipped silently.
                    if (AvevaElementFactory.TryGetAs(dbElem, out T tel))
                        action(tel);
                };
            else
                filter = dbElem =>
                {
                    if (AvevaElementFactory.TryGetAs(dbElem, out T tel))
                        if (SlowFilter(tel))
                            action(tel);
                };
            InternalCollectAll(filter);
        }

        void IElementLookup.CollectAll(Action<IElement> action)
        {
            // Adapts the untyped interface callback; each T is passed on as IElement.
            CollectAll((T elem) => action(elem));
        }

        public void CollectNames(Action<string> action)
        {
            Action<DbElement> filter;
            // Without a slow predicate, the name is read straight from the DbElement with no T
            // wrapper, so elements that TryGetAs would reject still add their names here.
            if (SlowFilter == null)
                filter = dbElem => action(dbElem.GetString(LookupAttribute));
            else
                filter = dbElem =>
                {
                    // With a predicate, the T wrapper must be built first so the predicate can be
                    // tested.
                    if (AvevaElementFactory.TryGetAs(dbElem, out T tel))
                        if (SlowFilter(tel))
                            action(dbElem.GetString(LookupAttribute));
                };
            InternalCollectAll(filter);
        }

        private void InternalCollectAll(Action<DbElement> action)
        {
            // find all elems fulfilling filter
            foreach (var db in ElementCollection<T>.DatabasesOfTypes(MDB.CurrentMDB, AllowedDbTypes))
            {
                // The name table is keyed on LookupAttribute and disposed once its database has
                // been walked.
                using (var nameTable = NameTable.GetNameTable(db, LookupAttribute))
                {
                    foreach (DbElement elem in nameTable)
                    {
                        // Every element from the name table is tested against the fast filter
                        // before the caller's action runs.
                        if (Filter.Valid(elem))
                        {
                            action(elem);
                        }
                    }
                }
            }
        }

        #region Methods for building queries

        public ElementLookup<T> BelowOrAt<S>() where S : IElement
        {
            // Keeps elements that are an S or lie below one in the hierarchy.
            return Where(new BelowOrAtFilter(TypeHierarchy.GetFilterForInterface(typeof(S))));
        }

        public ElementLookup<T> BelowOrAt<S1, S2>()
            where S1 : IElement
            where S2 : IElement
        {
            return BelowOrAtAny(typeof(S1), typeof(S2));
        }

        public ElementLookup<T> BelowOrAt<S1, S2, S3>()
            where S1 : IElement
            where S2 : IElement
            where S3 : IElement
        {
            return BelowOrAtAny(typeof(S1), typeof(S2), typeof(S3));
        }

        public ElementLookup<T> BelowOrAt<S1, S2, S3, S4>()
            where S1 : IElement
            where S2 : IElement
            where S3 : IElement
            where S4 : IElement
        {
            return BelowOrAtAny(typeof(S1), typeof(S2), typeof(S3), typeof(S4));
        }

        /// <summary>
        /// Builds one OR filter from the type filters; for two interfaces A and B this is
        /// Or(Or(False, fA), fB), so False is the starting value that any match overrides.
        /// </summary>
        private ElementLookup<T> BelowOrAtAny(params Type[] interfaces)
        {
            var filter = interfaces
                .Select(TypeHierarchy.GetFilterForInterface)
                .Aggregate<BaseFilter, BaseFilter>(Simplifications.TheFalseFilter, Simplifications.Or);

            return Where(new BelowOrAtFilter(filter));
        }

        /// <summary>
        /// Unlike the public OfType, S need not derive from T, so it is checked at run time to be
        /// an interface that extends IElement.
        /// </summary>
        ElementLookup<S> IElementLookup.OfType<S>()
        {
            if (!typeof(S).IsInterface)
                throw new ArgumentException($"{nameof(S)} must be an interface");

            if (!typeof(IElement).IsAssignableFrom(typeof(S)))
                throw new ArgumentException($"{nameof(S)} must be an interface deriving from {nameof(IElement)}");

            BaseFilter filter;
            HashSet<DbType> types;
            // If S is a base of T, every element already found is an S and the criteria carry over
            // unchanged; otherwise S's type filter is ANDed in and the database set narrowed to
            // match.
            if (typeof(S).IsAssignableFrom(typeof(T)))
            {
                filter = Filter;
                types = AllowedDbTypes;
            }
            else
            {
                filter = Simplifications.And(Filter, TypeHierarchy.GetFilterForInterface(typeof(S)));
                types = AllowedDbTypes.Intersection(filter.GetDbTypesOrNull());
            }

            // A predicate that is already a Predicate<S> is reused as is; otherwise it is wrapped
            // so each S is cast back to T before the test.
            Predicate<S> slowFilter = SlowFilter == null ? null : SlowFilter as Predicate<S> ?? (s => SlowFilter((T)(object)s));

            return new ElementLookup<S>(filter, slowFilter: slowFilter, allowedDbTypes: types, attribute: LookupAttribute);
        }

        public ElementLookup<S> OfType<S>() where S : T
        {
            // S derives from T, so ANDing S's type filter narrows the results, and the database
            // types it implies narrow the databases searched.
            var newFilter = Simplifications.And(Filter, TypeHierarchy.GetFilterForInterface(typeof(S)));

            return new ElementLookup<S>(
                filter: newFilter,
                slowFilter: SlowFilter == null ? null : SlowFilter as Predicate<S> ?? (s => SlowFilter((T)(object)s)),
                allowedDbTypes: AllowedDbTypes.Intersection(newFilter.GetDbTypesOrNull()),
                attribute: LookupAttribute);
        }

        public ElementLookup<T> OfAnyType<S1, S2>() where S1 : T where S2 : T
        {
            return OfAnyType(typeof(S1), typeof(S2));
        }

        public ElementLookup<T> OfAnyType<S1, S2, S3>() where S1 : T where S2 : T where S3 : T
        {
            return OfAnyType(typeof(S1), typeof(S2), typeof(S3));
        }

        public ElementLookup<T> OfAnyType<S1, S2, S3, S4>() where S1 : T where S2 : T where S3 : T where S4 : T
        {
            return OfAnyType(typeof(S1), typeof(S2), typeof(S3), typeof(S4));
        }

        /// <summary>
        /// Same OR construction as BelowOrAtAny, but the result limits the element types themselves
        /// rather than their ancestors.
        /// </summary>
        private ElementLookup<T> OfAnyType(params Type[] interfaces)
        {
            var newFilter = interfaces
                .Select(TypeHierarchy.GetFilterForInterface)
                .Aggregate<BaseFilter, BaseFilter>(Simplifications.TheFalseFilter, Simplifications.Or);

            return Where(newFilter);
        }

        public ElementLookup<T> Where(Predicate<T> slowFilter)
        {
            // A null predicate returns this very instance, and a second predicate is ANDed after
            // the existing one so it only runs when that one passes.
            return slowFilter is null ? this : new ElementLookup<T>(
                filter: Filter,
                slowFilter: SlowFilter == null ? slowFilter : elem => SlowFilter(elem) && slowFilter(elem),
                allowedDbTypes: AllowedDbTypes, // since it's more restricted now, we could compute a more restricted db type set, but it's unlikely to change anything in practice
                attribute: LookupAttribute);
        }

        internal ElementLookup<T> Where(BaseFilter filter)
        {
            // ANDs the new filter with the current one and narrows the database set to the types
            // the combined filter can match.
            var combinedFilter = Simplifications.And(Filter, filter);
            return new ElementLookup<T>(
                filter: combinedFilter,
                slowFilter: SlowFilter,
                allowedDbTypes: AllowedDbTypes.Intersection(combinedFilter.GetDbTypesOrNull()),
                attribute: LookupAttribute);
        }

        public ElementLookup<T> WithPurpose(string purpose)
        {
            // Keeps elements whose PURP attribute equals purpose, ignoring case.
            return Where(new StringAttributeIgnoreCaseFilter(DbAttributeInstance.PURP, purpose, true));
        }

        public ElementLookup<T> WithPurposeIfType<S>(string purpose)
        {
            // Elements that are not an S pass untouched; only elements of type S must carry the
            // given purpose.
            return Where(Simplifications.Or(new NotFilter(TypeHierarchy.GetFilterForInterface(typeof(S))), new StringAttributeIgnoreCaseFilter(DbAttributeInstance.PURP, purpose, true)));
        }

        public ElementLookup<T> WithWriteAccess()
        {
            // lock should really be !DbAttributeInstance.WRITABLE but that is not implemented in the aveva classes
            return Where(new AttributeTrueFilter(DbAttributeInstance.DBWRIT)).Where(new AttributeFalseFilter(DbAttributeInstance.LOCK));
        }


        #endregion
    }
}
