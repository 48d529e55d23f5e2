/*
 * Converts between sequences and PML-style arrays held in a `Hashtable` with 1-based double keys.
 * For example, ["a","b"] becomes {1.0:"a", 2.0:"b"}.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Elements.Helper
{
    public static class HashtableExtensions
    {
        public static Hashtable ToPmlArray<T>(this IEnumerable<T> elements)
        {
            if (elements == null) throw new ArgumentNullException(nameof(elements));
            
            int index = 1;
            var pmlArray = new Hashtable();
            foreach (var element in elements) {
                // Keys are boxed doubles, not ints, and the reverse conversion depends on this.
                pmlArray[(double)index] = element;
                index++;
            }

            return pmlArray;
        }

        public static IEnumerable<T> ToEnumerable<T>(this Hashtable array)
        {
            if (array == null) throw new ArgumentNullException(nameof(array));

            // Every key must be a boxed double or the cast throws. Sorting, and that exception,
            // happen lazily when the result is enumerated, though the null check runs at call
            // time.
            return array
                .Cast<DictionaryEntry>()
                .OrderBy(entry => (double)entry.Key)
                .Select(entry => (T)entry.Value);
        }
    }
}
