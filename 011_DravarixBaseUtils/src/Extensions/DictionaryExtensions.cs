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
    }
}
