/*
 * Compares items by a key that a supplied function derives. Equality and hashing both use the key
 * type's default comparer, so items with equal keys get equal hash codes.
 */
using System;
using System.Collections.Generic;

namespace Dravarix.Base.Utils
{
    /// <summary>
    /// compares items by the key the function gives
    /// </summary>
    public class FuncBasedEqualityComparer<T, TKey> : IEqualityComparer<T>
    {
        private readonly Func<T, TKey> _getKey;

        /// <summary>
        /// Private, so instances come only from Create, which returns them as IEqualityComparer.
        /// </summary>
        private FuncBasedEqualityComparer(Func<T, TKey> getKey)
        {
            _getKey = getKey;
        }

        public static IEqualityComparer<T> Create(Func<T, TKey> getKey) => new FuncBasedEqualityComparer<T, TKey>(getKey);

        /// <summary>
        /// The key function runs on every call, once for each item compared.
        /// </summary>
        public bool Equals(T x, T y) => EqualityComparer<TKey>.Default.Equals(_getKey(x), _getKey(y));

        public int GetHashCode(T obj) => EqualityComparer<TKey>.Default.GetHashCode(_getKey(obj));
    }
}
