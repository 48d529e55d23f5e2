using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Data.Description.Item
{
    /// <summary>
    /// Registry of items looked up by a string property; several items may share one key.
    /// </summary>
    public class StringPropertyCollectionRegistry<T> : ICollectionRegistry<string, T> where T : class
    {
        private readonly Func<T, string> _indexFunc;
        private readonly Dictionary<string, ReadOnlyBackingList<T>> _items = new Dictionary<string, ReadOnlyBackingList<T>>();

        public StringPropertyCollectionRegistry(Func<T, string> indexFunc)
        {
            _indexFunc = indexFunc;
        }

        public void Register(T item) => RegisterByIndex(_indexFunc(item), item);

        public void RegisterByIndex(string index, T item)
        {
            if (string.IsNullOrEmpty(index)) return;
            if (!_items.TryGetValue(index, out var list)) _items[index] = list = new ReadOnlyBackingList<T>();
            list.Add(item);
        }

        public bool Contains(string index) => index != null && _items.ContainsKey(index);

        public bool TryGet(string index, out IDravarixReadOnlyCollection<T> item)
        {
            item = GetOrNull(index);
            return item != null;
        }

        public IDravarixReadOnlyCollection<T> GetOrNull(string index) =>
            index != null && _items.TryGetValue(index, out var list) ? list : null;

        public IDravarixReadOnlyCollection<T> Get(string index) =>
            GetOrNull(index) ?? throw new KeyNotFoundException(index);

        public IEnumerable<T> GetAll() => _items.Values.SelectMany(l => l);
    }
}
