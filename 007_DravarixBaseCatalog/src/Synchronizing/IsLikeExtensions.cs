/*
 * Tolerant equality helpers for comparing catalog values. Numbers and positions match when they
 * are closer than 0.5, directions use IsAlmostSame with the same tolerance, and element and data
 * types fall back to Equals. The element, data, blueprint, position and direction overloads return
 * false on a null receiver, while the array and dictionary overloads and IsLikeOrBothNull treat
 * two nulls as alike.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.Synchronizing
{
	public static class IsLikeExtensions
	{
		private const double DistanceTolerance = 0.5;

		/// <summary>
		/// The comparison is strict: 10.0 and 10.4 are alike, but 10.0 and 10.5 are not.
		/// </summary>
		public static bool IsLike(this double distanceValue, double other)
			=> Math.Abs(distanceValue - other) < DistanceTolerance;

		public static bool IsLike(this IPosition position, IPosition other)
			=> position != null && other != null && position.Distance(other) < DistanceTolerance;

		public static bool IsLike(this IDirection direction, IDirection other)
			=> direction != null && other != null && direction.IsAlmostSame(other, DistanceTolerance);

		public static bool IsLike(this IAddinElement element, IAddinElement other)
			=> element != null && element.Equals(other);

		public static bool IsLike(this IBaseData data, IBaseData other)
			=> data != null && data.Equals(other);

		public static bool IsLike(this IBlueprint data, IBlueprint other)
		{
			if (data == null) return false;
			return data.Equals(other);
		}

		public static bool IsLikeOrBothNull(this IAddinElement element, IAddinElement other)
			=> (element == null && other == null) || IsLike(element, other);

		public static bool IsLike(this double[] array, double[] other)
		{
			if (array == null && other == null) return true;
			if (array == null || other == null) return false;

			if (array.Length != other.Length) return false;

			for (var i = 0; i < array.Length; i++)
			{
				if (!IsLike(array[i], other[i])) return false;
			}
			return true;
		}

		public static bool IsLike(this IDictionary<string, double> dict, IDictionary<string, double> other)
		{
			if (dict == null && other == null) return true;
			if (dict == null || other == null) return false;

			// The key sets must match exactly and are compared in sorted order, so insertion order
			// does not matter; only the values use the tolerance.
			if (!dict.Keys.OrderBy(k => k).SequenceEqual(other.Keys.OrderBy(k => k))) return false;

			return dict.All(pair => pair.Value.IsLike(other[pair.Key]));
		}
	}
}
