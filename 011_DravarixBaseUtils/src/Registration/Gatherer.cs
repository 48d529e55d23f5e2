/*
 * Groups items into per-key lists. Register creates the list for a key on first use and appends to
 * it, and the lookups hand out that same list typed as IDravarixReadOnlyList. An item may appear
 * under several keys, but only once per key. Register rejects a null key with a logged error, and
 * Contains, TryGet and GetOrNull answer a null key with false or null.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils.App;
using Dravarix.Base.Utils.Registration.Api;

namespace Dravarix.Base.Utils.Registration
{
    /// <summary>
    /// class to gather something by an key
    ///
    /// for example:
    /// Gatherer<string, FileInfo>
    /// =>
    /// files for a specific file extension
    /// </summary>
    public class Gatherer<TU, T>
        : IReadonlyRegistry<TU, IDravarixReadOnlyList<T>> where TU : class where T: class
    {
        /// <summary>
        /// Holds one backing list per key; only Register creates these lists.
        /// </summary>
        protected IDictionary<TU, ReadOnlyBackingList<T>> Dictionary { get; } = new Dictionary<TU, ReadOnlyBackingList<T>>();
        public void Register(TU index, T item)
        {
            if (index == null)
            {
                DravarixLog.Error($"Index of item {item} is null.");
                return;
            }
            if (!Dictionary.TryGetValue(index, out var list))
            {
                list = new ReadOnlyBackingList<T>();
                Dictionary.Add(index, list);
            }
            // After Register("cs", a), Register("cs", b) and Register("cs", a), the list holds a
            // and b, and the third call only logs an error.
            if (list.Contains(item))
            {
                DravarixLog.Error($"Item {item} already registered for index {index}.");
                return;
            }
            list.Add(item);
        }

        protected bool IsValid(TU index)
        {
            return index != null;
        }

        public bool Contains(TU index)
        {
            return IsValid(index) && Dictionary.Keys.Contains(index);
        }

        public bool TryGet(TU index, out IDravarixReadOnlyList<T> readonlyItemCollection)
        {
            if (!IsValid(index))
            {
                readonlyItemCollection = null;
                return false;
            }

            if (Dictionary.TryGetValue(index, out var itemCollection))
            {
                readonlyItemCollection = itemCollection;
                return true;
            }

            readonlyItemCollection = null;
            return false;
        }

        public IDravarixReadOnlyList<T> GetOrNull(TU index)
        {
            if (!IsValid(index))
            {
                return null;
            }
            Dictionary.TryGetValue(index, out var itemCollection);
            return itemCollection;
        }

        public IDravarixReadOnlyList<T> Get(TU index)
        {
            // This lookup skips the null-key check, so a null or unknown key throws from the
            // dictionary indexer.
            return Dictionary[index] ?? throw new System.NullReferenceException();
        }

        public IEnumerable<IDravarixReadOnlyList<T>> GetAll()
        {
            // Yields lazily in dictionary order; registering a new key while this is being
            // enumerated makes the dictionary enumerator throw.
            foreach (var readOnlyBackingList in Dictionary.Values)
            {
                yield return readOnlyBackingList;
            }
        }
    }
}
