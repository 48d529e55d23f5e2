using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Habitus.Model.Util
{
    /// <summary>
    /// A list-like container with sparse content (i.e. with gaps).
    /// </summary>
    public class SparseArray<T> : IDictionary<int, T>
    {
        /// <summary>
        /// Backing store; only indices that hold a value have an entry, so gaps cost nothing and
        /// Count skips them.
        /// </summary>
        Dictionary<int, T> Contents;

        /// <summary>
        /// The minimum index of this array. That index may be unused by this container.
        /// </summary>
        public int MinIndex { get; }

        /// <summary>
        /// The maximum index of this array. That index may be unused by this container.
        /// </summary>
        public int MaxIndex { get; private set; }

        /// <summary>
        /// The collection of all defined keys.
        /// </summary>
        public ICollection<int> Keys => Contents.Keys;

        /// <summary>
        /// Explicit so the public surface exposes keys but not a raw value collection; values in
        /// key order come from EnumerateDense instead.
        /// </summary>
        ICollection<T> IDictionary<int, T>.Values => Contents.Values;

        /// <summary>
        /// The amount of existing entries. (Gaps are not counted.)
        /// </summary>
        public int Count => Contents.Count;

        /// <summary>
        /// Always writable; adding and removing are both supported through the interface.
        /// </summary>
        bool ICollection<KeyValuePair<int, T>>.IsReadOnly => false;

        // NOTE: Without this indexer property, there is a problem since we simply need to override access for all
        // index values, even those we do not have a content value for.
        public T this[int index]
        {
            // Reading a gap throws KeyNotFoundException like a Dictionary; use TryGetValue or
            // EnumerateDense to read across gaps.
            get => Contents[index];
            set
            {
                // Indices below MinIndex are rejected so that MinIndex stays a true lower bound
                // for EnumerateDense.
                if (index < MinIndex) throw new IndexOutOfRangeException(nameof(index));
                Contents[index] = value;
                // MaxIndex only grows on writes here; it shrinks only through Remove or Clear.
                if (index > MaxIndex) MaxIndex = index;
            }
        }

        public SparseArray(int minIndex)
        {
            Contents = new Dictionary<int, T>();
            MinIndex = minIndex;
            // With no keys yet this yields MinIndex - 1, so an empty array enumerates nothing and
            // the first Add(value) lands on MinIndex.
            MaxIndex = SearchMaxIndex();
        }

        /// <summary>
        /// Values are appended one after another from MinIndex, so a list of 3 values with minIndex
        /// 1 fills indices 1, 2 and 3.
        /// </summary>
        public SparseArray(int minIndex, IEnumerable<T> values) : this(minIndex)
        {
            if (values == null) throw new ArgumentNullException(nameof(values));
            foreach (var value in values) Add(value);
        }

        public SparseArray(int minIndex, IEnumerable<KeyValuePair<int, T>> entries) : this(minIndex)
        {
            if (entries == null) throw new ArgumentNullException(nameof(entries));
            // Duplicate keys or keys below MinIndex in entries throw partway through, leaving
            // earlier entries already added.
            foreach (var entry in entries) Add(entry);
        }

        /// <summary>
        /// Retrieves all actually existing values in this array. For missing values, a sentinel is returned.
        /// </summary>
        /// <param name="valueTranslator">The translation function that turns each actual value of this instance into the
        /// representation that is to be enumerated.</param>
        /// <param name="missing">The value to enumerate for each index where no value exists.</param>
        public IEnumerable<S> EnumerateDense<S>(
            Func<int, T, S> valueTranslator,
            Func<int, S> missing)
        {
            if (valueTranslator == null) throw new ArgumentNullException(nameof(valueTranslator));
            if (missing == null) throw new ArgumentNullException(nameof(missing));
            // Walks every index from MinIndex to MaxIndex inclusive, so the result length is
            // MaxIndex - MinIndex + 1 (0 when empty), gaps included.
            for (int i = MinIndex; i <= MaxIndex; i++)
            {
                if (TryGetValue(i, out T value))
                {
                    yield return valueTranslator(i, value);
                }
                else
                {
                    yield return missing(i);
                }
            }
        }

        /// <summary>
        /// Retrieves all actually existing values in this array. For missing values, a sentinel is returned.
        /// </summary>
        /// <param name="valueTranslator">The translation function that turns each actual value of this instance into the
        /// representation that is to be enumerated.</param>
        /// <param name="missingValue">The value to enumerate for each index where no value exists.</param>
        public IEnumerable<S> EnumerateDense<S>(
            Func<int, T, S> valueTranslator,
            S missingValue)
        {
            return EnumerateDense<S>(valueTranslator, (i) => missingValue);
        }

        /// <summary>
        /// Retrieves all actually existing values in this array. For missing values, a sentinel is returned.
        /// </summary>
        /// <param name="valueTranslator">The translation function that turns each actual value of this instance into the
        /// representation that is to be enumerated.</param>
        /// <param name="missingValue">The value to enumerate for each index where no value exists.</param>
        public IEnumerable<S> EnumerateDense<S>(
            Func<T, S> valueTranslator,
            S missingValue)
        {
            return EnumerateDense<S>((i, t) => valueTranslator(t), (i) => missingValue);
        }

        /// <summary>
        /// Retrieves all actually existing values in this array. For missing values, null is returned.
        /// </summary>
        /// <param name="valueTranslator">The translation function that turns each actual value of this instance into the
        /// representation that is to be enumerated.</param>
        public IEnumerable<S> EnumerateDense<S>(
            Func<int, T, S> valueTranslator) where S : class
        {
            return EnumerateDense<S>(valueTranslator, (i) => null);
        }

        /// <summary>
        /// Retrieves all actually existing values in this array. For missing values, null is returned.
        /// </summary>
        /// <param name="valueTranslator">The translation function that turns each actual value of this instance into the
        /// representation that is to be enumerated.</param>
        public IEnumerable<S> EnumerateDense<S>(
            Func<T, S> valueTranslator) where S : class
        {
            return EnumerateDense<S>((i, t) => valueTranslator(t));
        }

        public bool ContainsKey(int index)
        {
            return Contents.ContainsKey(index);
        }

        public void Add(int index, T value)
        {
            if (index < MinIndex) throw new IndexOutOfRangeException(nameof(index));
            // Dictionary.Add throws on an existing index; use the indexer to overwrite.
            Contents.Add(index, value);
            if (index > MaxIndex) MaxIndex = index;
        }

        public void Add(T value)
        {
            // Appends after the current highest key, not into the first gap; with keys {0, 5} and
            // MinIndex 0 the value goes to 6.
            Add(MaxIndex + 1, value);
        }

        public void Add(KeyValuePair<int, T> item)
        {
            // Same bounds and MaxIndex rules as Add(int, T), applied to a key/value pair.
            if (item.Key < MinIndex) throw new IndexOutOfRangeException(nameof(item));
            (Contents as ICollection<KeyValuePair<int, T>>).Add(item);
            if (item.Key > MaxIndex) MaxIndex = item.Key;
        }

        public bool Remove(int index)
        {
            if (!Contents.Remove(index)) return false;
            // Only removing the highest key can lower MaxIndex, so the full key scan runs just in
            // that case.
            if (index == MaxIndex) MaxIndex = SearchMaxIndex();
            return true;
        }

        bool ICollection<KeyValuePair<int, T>>.Remove(KeyValuePair<int, T> item)
        {
            if (!(Contents as ICollection<KeyValuePair<int, T>>).Remove(item)) return false;
            // Removes only when both key and value match; MaxIndex is recomputed the same way as
            // in Remove(int).
            if (item.Key == MaxIndex) MaxIndex = SearchMaxIndex();
            return true;
        }

        private int SearchMaxIndex()
        {
            // Starting below MinIndex makes an empty array report MaxIndex = MinIndex - 1, keeping
            // the dense range empty.
            int best = MinIndex - 1;
            foreach (var key in Keys) { if (best < key) best = key; }
            return best;
        }

        public bool TryGetValue(int index, out T value)
        {
            return Contents.TryGetValue(index, out value);
        }

        public void Clear()
        {
            Contents.Clear();
            // Resets MaxIndex to MinIndex - 1, since no keys remain.
            MaxIndex = SearchMaxIndex();
        }

        public bool Contains(KeyValuePair<int, T> item)
        {
            return Contents.Contains(item);
        }

        void ICollection<KeyValuePair<int, T>>.CopyTo(KeyValuePair<int, T>[] array, int arrayIndex)
        {
            (Contents as ICollection<KeyValuePair<int, T>>).CopyTo(array, arrayIndex);
        }

        public IEnumerator<KeyValuePair<int, T>> GetEnumerator()
        {
            return Contents.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Contents.GetEnumerator();
        }
    }
}
