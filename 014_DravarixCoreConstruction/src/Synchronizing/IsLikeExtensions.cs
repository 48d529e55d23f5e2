/*
 * Decides whether two values count as alike. Numbers, positions and directions match within a
 * fixed tolerance, while elements, data and blueprints match by Equals. Arrays and string-keyed
 * dictionaries are compared entry by entry with the numeric check. A null receiver makes most
 * checks false, but the array, dictionary and IsLikeOrBothNull overloads treat two nulls as alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements;
using Dravarix.Core.Interop;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Core.Construction.Synchronizing
{
    /// <summary>
    /// Adds a method <code>IsLike</code>to data and objects like <see cref="double"/> or <see cref="IPosition"/> that verifies the "like" status of objects.
    /// </summary>
    public static class IsLikeExtensions
    {
        /// <summary>
        /// Used by the double, position and direction checks. The comparisons are strict less-than,
        /// so values exactly 0.5 apart are not alike.
        /// </summary>
        const double DistanceTolerance = 0.5;

        public static bool IsLike(this double distanceValue, double other)
        {
            // For example, 10.0 and 10.4 differ by 0.4 and are alike, while 10.0 and 10.5 differ
            // by 0.5 and are not.
            return Math.Abs(distanceValue - other) < DistanceTolerance;
        }

        public static bool IsLike(this IPosition position, IPosition other)
        {
            return position != null && other != null && position.Distance(other) < DistanceTolerance;
        }

        public static bool IsLike(this IDirection direction, IDirection other)
        {
            return direction != null && other != null && direction.IsAlmostSame(other, DistanceTolerance);
        }

        public static bool IsLike(this IElement element, IElement other)
        {
            return element != null && element.Equals(other);
        }

        public static bool IsLike(this IBaseData data, IBaseData other)
        {
            return data!=null && data.Equals(other);
        }

        public static bool IsLike(this IBlueprint data, IBlueprint other)
        {
            return data != null && data.Equals(other);
        }

        public static bool IsLikeOrBothNull(this Dravarix.Core.Elements.IElement element, Dravarix.Core.Elements.IElement other)
        {
            // When only element is null, IsLike is still called because it is an extension method,
            // and it returns false.
            return (element == null && other == null) || element.IsLike(other);
        }

        public static bool IsLike(this double[] array, double[] other)
        {
            if (array == null && other == null) return true;
            if (array == null || other == null) return false;
            if(array.Length!=other.Length) return false;

            for (int i = 0; i < array.Length; i++)
            {
                if (!array[i].IsLike(other[i])) return false;
            }

            return true;
        }

        public static bool IsLike(this IDictionary<string, double> dict, IDictionary<string, double> other)
        {
            if (dict == null && other == null) return true;
            if (dict == null || other == null) return false;
            // Sorting both key sets makes insertion order irrelevant. Matching key sets also
            // guarantee that the other[pair.Key] lookup below finds every key.
            if (!dict.Keys.OrderBy(k=>k).SequenceEqual(other.Keys.OrderBy(k=>k))) return false;

            return dict.All(pair => pair.Value.IsLike(other[pair.Key]));
        }
    }
}
