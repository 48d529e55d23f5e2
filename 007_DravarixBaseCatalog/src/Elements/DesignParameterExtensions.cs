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
			double num;
			return desParas.TryGetValue(key, out num) ? num : def;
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
			double num;
			return desParas.TryGetValue(key, out num) ? new double?(num) : new double?();
		}
	}
}
