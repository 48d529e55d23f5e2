/*
 * Small internal collection helpers: guarded dictionary insertion, indexed enumeration, removing
 * the first element, and inverting a dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Arrangement
{
    internal static class Util
    {
        /// <summary>
        /// A null key is silently skipped; otherwise the value is stored, replacing any existing
        /// entry.
        /// </summary>
        public static void AddNonNull<T, TV>(this IDictionary<T, TV> dict, T key, TV value)
        {
            if (key != null)
            {
                dict[key] = value;
            }
        }

        /// <summary>
        /// Runs lazily, so indices are assigned as items are read; with startIndex 1, the items a
        /// and b come out as (1, a) and (2, b).
        /// </summary>
        public static IEnumerable<KeyValuePair<int, T>> Enumerate<T>(this IEnumerable<T> collection, int startIndex = 0)
        {
            foreach (var item in collection)
            {
                yield return new KeyValuePair<int, T>(startIndex++, item);
            }
        }

        /// <summary>
        /// On an empty collection First throws InvalidOperationException before anything is
        /// removed.
        /// </summary>
        public static T Pop<T>(this ICollection<T> list)
        {
            var top = list.First();
            list.Remove(top);
            return top;
        }

        /// <summary>
        /// The dictionary E needs to be an injection
        /// </summary>
        public static IDictionary<TU, T> MirrorDictionary<T, TU>(IDictionary<T, TU> dictionary)
        {
            IDictionary<TU, T> result = new Dictionary<TU, T>();
            foreach (var key in dictionary.Keys)
            {
                TU value = dictionary[key];

                T previous;
                if (result.TryGetValue(value, out previous))
                {
                    PmlLog.Error($"Mirroring problem: For value »{value}«, there is already a key »{previous}«. It will be overwritten with {key}.");
                }

                result[value] = key;
            }

            return result;
        }
    }
}
