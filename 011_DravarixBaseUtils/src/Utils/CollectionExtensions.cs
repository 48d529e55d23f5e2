using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Utils;

public static class CollectionExtensions
{
    /// <summary>
    /// A methods that casts the input to an empty list if it is <c>null</c>.
    /// </summary>
    /// <typeparam name="T">the type of elements in the collection</typeparam>
    /// <param name="collection">the collection to convert</param>
    /// <returns><paramref name="collection"/> or an empty list</returns>
    public static IEnumerable<T> AsEnumerableOrEmpty<T>(this ICollection<T>? collection) =>
        collection?.AsEnumerable() ?? Enumerable.Empty<T>();

    /// <summary>
    /// Returns a new collection of the same type, that is the intersection of both input sets
    /// </summary>
    /// <typeparam name="T">The type of elements in the sets</typeparam>
    /// <param name="left">The first set</param>
    /// <param name="right">The second set</param>
    public static HashSet<T>? Intersection<T>(this HashSet<T>? left, HashSet<T>? right)
    {
        // A null set means no restriction here, so the other set is returned as is, which may also
        // be null.
        if (left is null)
            return right;
        if (right is null)
            return left;
        // Iterates left and probes right, so the result keeps the left set's elements and uses the
        // default comparer of the new set.
        return new HashSet<T>(left.Where(x => right.Contains(x)));
    }
    /// <summary>
    /// Returns a new collection of the same type, that is the union of both input sets.
    /// If either is null, the result will be null.
    /// </summary>
    /// <typeparam name="T">The type of elements in the sets</typeparam>
    /// <param name="left">The first set</param>
    /// <param name="right">The second set</param>
    public static HashSet<T>? Union<T>(this HashSet<T>? left, HashSet<T>? right)
    {
        // Unlike Intersection, a null on either side yields null rather than the other set.
        if (left == null || right == null)
            return null;
        // The copy of left is created lazily, on the first element of right that left lacks.
        HashSet<T>? union = null;
        foreach (T item in right)
        {
            if (union == null)
            {
                if (left.Contains(item))
                    continue;
                union = new HashSet<T>(left);
            }
            union.Add(item);
        }
        // When right adds nothing new, the left instance itself is returned, not a copy, so
        // callers must not assume a fresh set.
        return union ?? left;
    }

    /// <summary>
    /// Gets the value associated with the specified key.
    /// Returns the default value, if the key does not exist in the dictionary.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    /// <param name="dictionary">The dictionary.</param>
    /// <param name="key">The key.</param>
    public static TValue? GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
    {
        // Routes through the provider overload; the lambda only runs when the key is missing.
        return dictionary.GetValueOrDefault(key, () => default);
    }

    /// <summary>
    /// Gets the value associated with the specified key.
    /// Returns the specified default if the key does not exist in the dictionary.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    /// <param name="dictionary">The dictionary.</param>
    /// <param name="key">The key.</param>
    /// <param name="defaultValue">The default value.</param>
    public static TValue? GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key,
                                                          TValue? defaultValue)
    {
        if (!dictionary.TryGetValue(key, out var value))
        {
            return defaultValue;
        }

        return value;
    }

    /// <summary>
    /// Gets the value associated with the specified key.
    /// Calls the <paramref name="defaultValueProvider"/> if the key does not exist and returns its result.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    /// <param name="dictionary">The dictionary.</param>
    /// <param name="key">The key.</param>
    /// <param name="defaultValueProvider">The default value provider.</param>
    public static TValue? GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key,
                                                          Func<TValue?> defaultValueProvider)
    {
        if (!dictionary.TryGetValue(key, out var value))
        {
            // The provider is called on every miss, and its result is not stored in the
            // dictionary.
            return defaultValueProvider();
        }

        return value;
    }
}
