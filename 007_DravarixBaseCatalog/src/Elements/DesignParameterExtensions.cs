/*
 * Lookup helpers for design parameter dictionaries that return a fallback when a key is absent: a
 * given default, zero, NaN or null.
 */
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Elements
{
	public static class DesignParameterExtensions
	{
		public static double GetOrDefault(
			this IDictionary<string, double> desParas,
			string key,
			double def)
		{
			return desParas.TryGetValue(key, out var value) ? value : def;
		}

		public static double GetOrZero(
			this IDictionary<string, double> desParas,
			string key)
		{
			return desParas.GetOrDefault(key, 0.0);
		}

		public static double GetOrNaN(
			this IDictionary<string, double> desParas,
			string key)
		{
			return desParas.GetOrDefault(key, double.NaN);
		}

		public static double? GetOrNull(
			this IDictionary<string, double> desParas,
			string key)
		{
			// Only this variant can tell a missing key from every stored value, since a stored 0
			// or NaN looks the same as those fallbacks.
			return desParas.TryGetValue(key, out var value) ? value : null;
		}
	}
}
