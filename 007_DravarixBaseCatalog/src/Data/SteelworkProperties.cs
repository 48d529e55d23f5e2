/*
 * Process-wide steelwork property definitions: one presence flag and six distance range
 * properties. Each is created once and named by its display text.
 */
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.Data
{
	public static class SteelworkProperties
	{
		/// <summary>
		/// Created with a null second argument.
		/// </summary>
		public static IPresentProperty ExtendIsDefinedByPlateBrick { get; } = new PresentProperty("Extend is defined by plate brick", null);

		public static IRangeProperty ExtendToTop { get; } = (IRangeProperty) new DistanceRangeProperty("Extend towards top");

		public static IRangeProperty ExtendToBottom { get; } = (IRangeProperty) new DistanceRangeProperty("Extend towards bottom");

		public static IRangeProperty ExtendToFirstSide { get; } = (IRangeProperty) new DistanceRangeProperty("Extend towards first side");

		public static IRangeProperty ExtendToSecondSide { get; } = (IRangeProperty) new DistanceRangeProperty("Extend towards second side");

		/// <summary>
		/// Through and against are, by their texts, the two sides of a cross, separate from the
		/// top, bottom and side extends.
		/// </summary>
		public static IRangeProperty ExtendThrough { get; } = (IRangeProperty) new DistanceRangeProperty("Extend towards one side of cross");

		public static IRangeProperty ExtendAgainst { get; } = (IRangeProperty) new DistanceRangeProperty("Extend towards other side of cross");
	}
}
