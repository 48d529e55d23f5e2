/*
 * Holds the distance-range properties that describe pipe shoe plates and clamps: plate and hole
 * clamping widths, plate height, foreign plate width, steel clamp height and hang clamp height.
 */
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.Pipework
{
	public static class PipeShoeProperties
	{
		public static readonly IRangeProperty PipeShoePlateWidth = new DistanceRangeProperty("Clamping width of pipe shoe plate");
		public static readonly IRangeProperty PipeShoeDrillWidth = new DistanceRangeProperty("Clamping width of holes in pipe shoe plate");
		public static readonly IRangeProperty PipeShoePlateHeight = new DistanceRangeProperty("Height of pipe shoe");
		public static readonly IRangeProperty ForeignPipeShoePlateWidth = new DistanceRangeProperty("ClampingWidth of Foreign Pipe Shoe Plate");
		/// <summary>
		/// Each field is created once in the static initializer, so every consumer compares against
		/// the same instance.
		/// </summary>
		public static readonly IRangeProperty SteelClampHeight = new DistanceRangeProperty("Height of steel clamp");
		public static readonly IRangeProperty HangClampHeight = new DistanceRangeProperty("Distance from steel to inner top of hang clamp");
	}
}
