using System.Collections.Generic;

namespace Dravarix.Base.Utils.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// sets the value under the key, unless the key is null
        /// </summary>
        public static void AddNonNull<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (key != null)
            {
                dictionary[key] = value;
            }
        }

        /// <summary>
        /// the dictionary from each value to its key; of keys with the same value the last one stays
        /// </summary>
        public static IDictionary<TValue, TKey> MirrorDictionary<TKey, TValue>(this IDictionary<TKey, TValue> dictionary)
        {
            var mirrored = new Dictionary<TValue, TKey>();
            foreach (var pair in dictionary)
            {
                mirrored[pair.Value] = pair.Key;
            }
            return mirrored;
        }
    }
}
