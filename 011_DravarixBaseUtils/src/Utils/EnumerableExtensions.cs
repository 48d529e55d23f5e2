using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Utils
{
    /// <summary>
    /// Provides some useful extension methods for working with <see cref="IEnumerable{T}"/> and <see cref="Hashtable"/>s.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Enumerates over the elements to create a <see cref="Hashtable"/> with keys starting at "1".
        /// Never returns <c>null</c>.
        /// </summary>
        /// <typeparam name="T">type of elements in the enumeration</typeparam>
        /// <param name="elements">enumeration to convert</param>
        /// <returns>resulting <see cref="Hashtable"/></returns>
        public static Hashtable ToPmlArray<T>(this IEnumerable<T> elements)
        {
            if (elements == null) throw new ArgumentNullException(nameof(elements));

            // Numbering starts at one to match the one-based arrays of the macro language.
            int index = 1;
            var arr = new Hashtable();
            foreach (T element in elements)
            {
                // Keys are boxed doubles, not ints, so a lookup with an int key finds nothing;
                // index 1 lands under key 1.0, the third element under 3.0.
                arr[(double)index] = element;
                index++;
            }

            return arr;
        }

        /// <summary>
        /// Enumerates over the entries in the <see cref="Hashtable"/> and returns the values ordered by their double keys.
        /// </summary>
        /// <param name="array">table to convert</param>
        /// <returns>resulting enumeration</returns>
        public static IEnumerable<T> ToEnumerable<T>(this Hashtable array)
        {
            if (array == null) throw new ArgumentNullException(nameof(array));

            // Every key must be a boxed double and every value castable to T, or the casts throw;
            // the order comes from the key values, not from the table's enumeration order, so
            // three entries under keys 2.0, 1.0, 3.0 come back as 1.0, 2.0, 3.0.
            return array.Cast<DictionaryEntry>().OrderBy(entry => (double)entry.Key).Select(entry => (T)entry.Value);
        }

        /// <summary>
        /// Returns the element in <paramref name="elements"/> that has the minimum value for <paramref name="func"/>.
        /// </summary>
        /// <typeparam name="T">element type</typeparam>
        /// <typeparam name="R">Comparable return type of <paramref name="func"/></typeparam>
        /// <param name="elements">the elements to reduce to the min</param>
        /// <param name="func"></param>
        /// <returns>
        /// the element of <paramref name="elements"/> with the minimum value of <paramref name="func"/>,
        /// or throws an exception if <paramref name="elements"/> is empty.
        /// </returns>
        public static T MinimumBy<T, R>(this IEnumerable<T> elements, Func<T, R> func) where R : IComparable<R>
        {
            // The throwing lambda is called only when the sequence is empty.
            return elements.MinimumOrMaximumBy(func, -1, () => throw new InvalidOperationException("enumeration is empty"));
        }

        /// <summary>
        /// Returns the element in <paramref name="elements"/> that has the minimum value for <paramref name="func"/>.
        /// </summary>
        /// <typeparam name="T">element type</typeparam>
        /// <typeparam name="R">Comparable return type of <paramref name="func"/></typeparam>
        /// <param name="elements">the elements to reduce to the min</param>
        /// <param name="func"></param>
        /// <returns>
        /// the element of <paramref name="elements"/> with the minimum value of <paramref name="func"/>, or <c>default(T)</c> if <paramref name="elements"/> is empty.
        /// </returns>
        public static T MinimumByOrDefault<T, R>(this IEnumerable<T> elements, Func<T, R> func) where R : IComparable<R>
        {
            return elements.MinimumOrMaximumBy(func, -1, () => default(T));
        }

        /// <summary>
        /// Returns the element in <paramref name="elements"/> that has the maximum value for <paramref name="func"/>.
        /// </summary>
        /// <typeparam name="T">element type</typeparam>
        /// <typeparam name="R">Comparable return type of <paramref name="func"/></typeparam>
        /// <param name="elements">the elements to reduce to the max</param>
        /// <param name="func"></param>
        /// <returns>
        /// the element of <paramref name="elements"/> with the maximum value of <paramref name="func"/>, or <c>default(T)</c> if <paramref name="elements"/> is empty.
        /// </returns>
        public static T MaximumByOrDefault<T, R>(this IEnumerable<T> elements, Func<T, R> func) where R : IComparable<R>
        {
            return elements.MinimumOrMaximumBy(func, +1, () => default(T));
        }

        /// <summary>
        /// Returns the element in <paramref name="elements"/> that has the minimum value for <paramref name="func"/>.
        /// </summary>
        /// <typeparam name="TSource">element type</typeparam>
        /// <typeparam name="TKey">Comparable return type of <paramref name="func"/></typeparam>
        /// <param name="elements">the elements to reduce to the min</param>
        /// <param name="func"></param>
        /// <param name="defaultValue">the value to be used if no min value exists</param>
        /// <returns>
        /// the element of <paramref name="elements"/> with the minimum value of <paramref name="func"/>,
        /// or <paramref name="defaultValue"/> if <paramref name="elements"/> is empty.
        /// </returns>
        public static TSource MinimumBy<TSource, TKey>(this IEnumerable<TSource> elements, Func<TSource, TKey> func, TSource defaultValue) where TKey : IComparable<TKey>
        {
            return elements.MinimumOrMaximumBy(func, -1, () => defaultValue);
        }

        /// <summary>
        /// Returns the element in <paramref name="elements"/> that has the minimum value for <paramref name="func"/>.
        /// </summary>
        /// <typeparam name="TSource">element type</typeparam>
        /// <typeparam name="TKey">Comparable return type of <paramref name="func"/></typeparam>
        /// <param name="elements">the elements to reduce to the min</param>
        /// <param name="func"></param>
        /// <param name="defaultValueProvider">the method to call if <paramref name="elements"/> is empty</param>
        /// <returns>
        /// the element of <paramref name="elements"/> with the minimum value of <paramref name="func"/>,
        /// or the result of <paramref name="defaultValueProvider"/> if <paramref name="elements"/> is empty.
        /// </returns>
        public static TSource MinimumBy<TSource, TKey>(this IEnumerable<TSource> elements, Func<TSource, TKey> func, Func<TSource> defaultValueProvider) where TKey : IComparable<TKey>
        {
            return elements.MinimumOrMaximumBy(func, -1, defaultValueProvider);
        }

        /// <summary>
        /// Returns the element in <paramref name="elements"/> that has the maximum value for <paramref name="func"/>.
        /// </summary>
        /// <typeparam name="TSource">element type</typeparam>
        /// <typeparam name="TKey">Comparable return type of <paramref name="func"/></typeparam>
        /// <param name="elements">the elements to reduce to the max</param>
        /// <param name="func"></param>
        /// <returns>
        /// the element of <paramref name="elements"/> with the maximum value of <paramref name="func"/>,
        /// or throws an exception if <paramref name="elements"/> is empty.
        /// </returns>
        public static TSource MaximumBy<TSource, TKey>(this IEnumerable<TSource> elements, Func<TSource, TKey> func) where TKey : IComparable<TKey>
        {
            return elements.MinimumOrMaximumBy(func, +1, () => throw new InvalidOperationException("enumeration is empty"));
        }

        /// <summary>
        /// Returns the element in <paramref name="elements"/> that has the maximum value for <paramref name="func"/>.
        /// </summary>
        /// <typeparam name="TSource">element type</typeparam>
        /// <typeparam name="TKey">Comparable return type of <paramref name="func"/></typeparam>
        /// <param name="elements">the elements to reduce to the max</param>
        /// <param name="func"></param>
        /// <param name="defaultValue">the value to be used if no max value exists</param>
        /// <returns>
        /// the element of <paramref name="elements"/> with the maximum value of <paramref name="func"/>,
        /// or <paramref name="defaultValue"/> if <paramref name="elements"/> is empty.
        /// </returns>
        public static TSource MaximumBy<TSource, TKey>(this IEnumerable<TSource> elements, Func<TSource, TKey> func, TSource defaultValue) where TKey : IComparable<TKey>
        {
            return elements.MinimumOrMaximumBy(func, +1, () => defaultValue);
        }

        /// <summary>
        /// Returns the element in <paramref name="elements"/> that has the maximum value for <paramref name="func"/>.
        /// </summary>
        /// <typeparam name="TSource">element type</typeparam>
        /// <typeparam name="TKey">Comparable return type of <paramref name="func"/></typeparam>
        /// <param name="elements">the elements to reduce to the max</param>
        /// <param name="func"></param>
        /// <param name="defaultValueProvider">the method to call if <paramref name="elements"/> is empty</param>
        /// <returns>
        /// the element of <paramref name="elements"/> with the maximum value of <paramref name="func"/>,
        /// or the result of <paramref name="defaultValueProvider"/> if <paramref name="elements"/> is empty.
        /// </returns>
        public static TSource MaximumBy<TSource, TKey>(this IEnumerable<TSource> elements, Func<TSource, TKey> func, Func<TSource> defaultValueProvider) where TKey : IComparable<TKey>
        {
            return elements.MinimumOrMaximumBy(func, +1, defaultValueProvider);
        }

        /// <summary>
        /// Returns the element in <paramref name="elements"/> that has the minimum or maximum value for <paramref name="func"/>.
        /// </summary>
        /// <typeparam name="TSource">element type</typeparam>
        /// <typeparam name="TKey">Comparable return type of <paramref name="func"/></typeparam>
        /// <param name="elements">the elements to reduce</param>
        /// <param name="func"></param>
        /// <param name="direction">-1 for the minimum, +1 for the maximum</param>
        /// <param name="defaultValueProvider">the method to call if <paramref name="elements"/> is empty</param>
        /// <returns>
        /// the element of <paramref name="elements"/> with the minimum or maximum value of <paramref name="func"/>,
        /// or the result of <paramref name="defaultValueProvider"/> if <paramref name="elements"/> is empty.
        /// </returns>
        private static TSource MinimumOrMaximumBy<TSource, TKey>(
            this IEnumerable<TSource> elements,
            Func<TSource, TKey> func,
            int direction,
            Func<TSource> defaultValueProvider) where TKey : IComparable<TKey>
        {
            TSource bestElem = default(TSource);
            TKey bestKey = default(TKey);
            // The first element is taken without a comparison, so bestKey never gets compared
            // while still holding default(TKey).
            bool isFirst = true;

            // A null elements sequence throws here on the first use; the public overloads pass it
            // straight through without a check.
            foreach (TSource elem in elements)
            {
                TKey key = func(elem);
                if (isFirst)
                {
                    isFirst = false;
                    bestElem = elem;
                    bestKey = key;
                }
                else if (Math.Sign(Comparer<TKey>.Default.Compare(key, bestKey)) * direction > 0)
                {
                    bestElem = elem;
                    bestKey = key;
                }
            }

            // The provider runs only for an empty sequence, so a provider that throws costs
            // nothing when elements are present.
            return isFirst ? defaultValueProvider() : bestElem;
        }

        /// <summary>
        /// Enumerates the elements of <paramref name="collection"/> with their index.
        /// Like Python's <c>enumerate(iterable, start)</c> where <paramref name="startIndex"/> is the <c>start</c> parameter.
        /// You can use <c>.ToArray()</c> or other Linq operations to convert it to something you can iterate over multiple times.
        /// </summary>
        /// <typeparam name="T">type of elements in collection</typeparam>
        /// <param name="collection">collection to Enumerate</param>
        /// <param name="startIndex">optional same as python's optional start parameter</param>
        /// <returns>self-iterating <see cref="IEnumerable{T}"/> of index-element <see cref="KeyValuePair{TKey,TValue}"/></returns>
        public static IEnumerable<KeyValuePair<int, T>> Enumerate<T>(this IEnumerable<T> collection, int startIndex = 0)
        {
            // Evaluation is deferred, and startIndex is a copy of the argument, so each new
            // enumeration starts numbering again from the given start.
            foreach (T element in collection)
                yield return new KeyValuePair<int, T>(startIndex++, element);
        }

        /// <summary>
        ///     The item as a sequence of its own.
        /// </summary>
        public static IEnumerable<T> Yield<T>(this T item)
        {
            yield return item;
        }

        /// <summary>
        ///     The elements followed by the item.
        /// </summary>
        public static IEnumerable<T> ConcatSingle<T>(this IEnumerable<T> elements, T item) => elements.Concat(item.Yield());

        /// <summary>
        ///     The elements without those equal to the item.
        /// </summary>
        public static IEnumerable<T> ExceptSingle<T>(this IEnumerable<T> elements, T item) => elements.Where(e => !Equals(e, item));
    }
}
