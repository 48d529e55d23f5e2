/*
 * Describes an element query as a scope plus one filter, where the scope is either a set of
 * databases or a root element. The query runs against the database only when the collection is
 * enumerated. Each narrowing method combines a new filter with the existing one through
 * Simplifications and returns a new collection, so an instance never changes after construction
 * and can be refined freely. Enumeration passes every matching DbElement through
 * AvevaElementFactory.GetOrNull and keeps only results of type T.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;
using Aveva.Core.Database.Filters;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Filters
{
    public class ElementCollection<T> : IEnumerable<T> where T : IElement
    {
        /// <summary>
        /// When null, enumeration searches from Root instead of across databases.
        /// </summary>
        private readonly Db[] Databases;
        private readonly DbElement Root;
        private readonly BaseFilter Filter;

        public ElementCollection(IElement root)
            : this((root as Element)?.DbElement)
        { }

        internal ElementCollection(DbElement root)
            : this(root, TypeHierarchy.GetFilterForInterface(typeof(T)))
        { }

        internal ElementCollection(DbElement root, BaseFilter filter)
            : this(null, root, filter)
        { }

        internal ElementCollection(Db[] databases)
            : this(databases, TypeHierarchy.GetFilterForInterface(typeof(T)))
        { }

        internal ElementCollection(Db[] databases, BaseFilter filter)
            : this(databases, null, filter)
        { }

        private ElementCollection(Db[] databases, DbElement root, BaseFilter filter)
        {
            Databases = databases;
            // A null root, including an IElement that is not an Element, is replaced by the
            // element DbElement.GetElement() returns.
            Root = root ?? DbElement.GetElement();
            Filter = filter;
        }

        /// <summary>
        /// Default scope: the databases of the current MDB whose types TypeHierarchy lists for T.
        /// </summary>
        public ElementCollection()
            : this(DatabasesOfTypes(MDB.CurrentMDB, TypeHierarchy.GetDatabaseTypesForInterface(typeof(T))))
        { }

        internal static Db[] DatabasesOfTypes(MDB mdb, HashSet<DbType> allowedTypes)
        {
            // A null type set means no restriction; a single type uses the MDB's own typed lookup
            // instead of filtering the whole array.
            if (allowedTypes == null)
            {
                return mdb.GetDBArray();
            }
            if (allowedTypes.Count == 1)
            {
                return mdb.GetDBArray(allowedTypes.First());
            }
            return
                mdb
                    .GetDBArray()
                    .Where(db => allowedTypes.Contains(db.Type))
                    .ToArray();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Enumerate().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Enumerate().GetEnumerator();
        }

        private IEnumerable<T> Enumerate()
        {
            // A new DBElementCollection is built on every enumeration, so each pass re-runs the
            // query and sees current data.
            var elements = Databases == null ? new DBElementCollection(Root, Filter) : new DBElementCollection(Databases, Filter);
            // OfType<T> drops elements the factory returns as null and any element of another
            // type.
            return elements.Cast<DbElement>().Select(AvevaElementFactory.GetOrNull).OfType<T>();
        }

        public ElementCollection<T> BelowOrAt<S>() where S : IElement
        {
            return Where(new BelowOrAtFilter(TypeHierarchy.GetFilterForInterface(typeof(S))));
        }

        public ElementCollection<T> BelowOrAt<S1, S2>() where S1 : IElement where S2 : IElement
        {
            return BelowOrAtAny(typeof(S1), typeof(S2));
        }

        public ElementCollection<T> BelowOrAt<S1, S2, S3>() where S1 : IElement where S2 : IElement where S3 : IElement
        {
            return BelowOrAtAny(typeof(S1), typeof(S2), typeof(S3));
        }

        public ElementCollection<T> BelowOrAt<S1, S2, S3, S4>() where S1 : IElement where S2 : IElement where S3 : IElement
            where S4 : IElement
        {
            return BelowOrAtAny(typeof(S1), typeof(S2), typeof(S3), typeof(S4));
        }

        private ElementCollection<T> BelowOrAtAny(params Type[] interfaces)
        {
            // Folding from False works because Or(False, F) returns F. One interface therefore
            // gives its filter unwrapped, and several are combined by Or, which can merge two type
            // filters into one TypeFilter.
            var anyFilter = interfaces.Select(TypeHierarchy.GetFilterForInterface).Aggregate<BaseFilter, BaseFilter>(Simplifications.TheFalseFilter, Simplifications.Or);
            return Where(new BelowOrAtFilter(anyFilter));
        }

        public ElementCollection<S> OfType<S>() where S : T
        {
            var elementFilter = TypeHierarchy.GetFilterForInterface(typeof(S));
            var newFilter = Simplifications.And(Filter, elementFilter);
            // Same scope and combined filter, but typed as S so results are narrowed to the
            // subtype.
            return new ElementCollection<S>(Databases, Root, newFilter);
        }

        public ElementCollection<T> OfAnyType<S1, S2>() where S1 : T where S2 : T
        {
            return OfAnyType(typeof(S1), typeof(S2));
        }

        public ElementCollection<T> OfAnyType<S1, S2, S3>() where S1 : T where S2 : T where S3 : T
        {
            return OfAnyType(typeof(S1), typeof(S2), typeof(S3));
        }

        public ElementCollection<T> OfAnyType<S1, S2, S3, S4>() where S1 : T where S2 : T where S3 : T where S4 : T
        {
            return OfAnyType(typeof(S1), typeof(S2), typeof(S3), typeof(S4));
        }

        private ElementCollection<T> OfAnyType(params Type[] interfaces)
        {
            var anyTypeFilter = interfaces.Select(TypeHierarchy.GetFilterForInterface).Aggregate<BaseFilter, BaseFilter>(Simplifications.TheFalseFilter, Simplifications.Or);
            return Where(anyTypeFilter);
        }

        public bool Contains(IElement element)
        {
            if (!element.IsUsable())
            {
                return false;
            }
            // The query rooted at the element with this filter runs first, and && skips the scan
            // of the whole collection when it fails. The second scan also confirms that the
            // element lies within this collection's own scope.
            return Enumerable.OfType<IElement>(new ElementCollection<T>(element).Where(Filter)).Contains(element)
                && Enumerable.OfType<IElement>(this).Contains(element);
        }

        public ElementCollection<T> WithGType(string gType)
        {
            // true selects an equality test; WithoutPurpose passes false for the negated test.
            return Where(new StringAttributeIgnoreCaseFilter(DbAttributeInstance.GTYP, gType, true));
        }

        public ElementCollection<T> WithNameStart(string text)
        {
            return Where(new AttributeStringFilter(DbAttributeInstance.FLNM, FilterOperator.Like, text));
        }

        public ElementCollection<T> FirstWithNameStart(string text)
        {
            // WhereBefore puts the name test ahead of the existing filter in the conjunction,
            // unlike WithNameStart.
            return WhereBefore(new AttributeStringFilter(DbAttributeInstance.FLNM, FilterOperator.Like, text));
        }

        public ElementCollection<T> WithPurpose(string purpose)
        {
            return Where(new StringAttributeIgnoreCaseFilter(DbAttributeInstance.PURP, purpose, true));
        }

        public ElementCollection<T> WithoutPurpose(string purpose)
        {
            return Where(new StringAttributeIgnoreCaseFilter(DbAttributeInstance.PURP, purpose, false));
        }

        public ElementCollection<T> WithWriteAccess()
        {
            return Where(new AttributeTrueFilter(DbAttributeInstance.DBWRIT)).Where(new AttributeFalseFilter(DbAttributeInstance.LOCK));
        }

        internal ElementCollection<T> Where(BaseFilter filter)
        {
            // Existing filter first, new filter second; WhereBefore uses the reverse order.
            var newFilter = Simplifications.And(Filter, filter);
            return new ElementCollection<T>(Databases, Root, newFilter);
        }

        internal ElementCollection<T> WhereBefore(BaseFilter filter)
        {
            var newFilter = Simplifications.And(filter, Filter);
            return new ElementCollection<T>(Databases, Root, newFilter);
        }

        public ElementCollection<IElement> CastToElement()
        {
            return new ElementCollection<IElement>(Databases, Root, Filter);
        }
    }
}
