/*
 * Indexes items by a string that the given function computes from each item, and keeps them in the
 * Gatherer base, which holds a collection per key. The explicit interface members pass the base
 * lookups on as read-only collections. GetAll flattens every key's collection into one sequence of
 * items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.Registration;

namespace Dravarix.Base.Catalog.Data.Description.Item
{
    /// <summary>
    /// Gathers items under a string property of theirs; several items may share one key.
    /// </summary>
    public class StringPropertyCollectionRegistry<T> : Gatherer<string, T>, ICollectionRegistry<string, T> where T : class
    {
        private readonly Func<T, string> _indexFunc;

        public StringPropertyCollectionRegistry(Func<T, string> indexFunc)
        {
            _indexFunc = indexFunc;
        }

        /// <summary>
        /// The key is computed once, at registration; if the item's property changes later, the
        /// item stays under its old key.
        /// </summary>
        public void Register(T item) => Register(_indexFunc(item), item);

        /// <summary>
        /// Skips the index function, so the given key may differ from the item's own property.
        /// </summary>
        public void RegisterByIndex(string index, T item) => Register(index, item);

        bool IReadonlyCollectionRegistry<string, T>.TryGet(string index, out IDravarixReadOnlyCollection<T> item)
        {
            var found = TryGet(index, out var list);
            item = list;
            return found;
        }

        IDravarixReadOnlyCollection<T> IReadonlyCollectionRegistry<string, T>.GetOrNull(string index) => GetOrNull(index);

        IDravarixReadOnlyCollection<T> IReadonlyCollectionRegistry<string, T>.Get(string index) => Get(index);

        IEnumerable<T> IReadonlyCollectionRegistry<string, T>.GetAll() => GetAll().SelectMany(list => list);
    }
}
