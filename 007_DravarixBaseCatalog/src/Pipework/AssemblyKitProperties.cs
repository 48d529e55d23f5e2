/*
 * Defines shared, read-only configuration properties for assembly kits. Single and double clamp
 * are present-style options in one "Clamp Count" group. The other five are distance ranges for
 * clamp and linkage heights.
 */
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.Pipework
{
	public static class AssemblyKitProperties
	{
		/// <summary>
		/// SingleClamp and DoubleClamp both point at this group instance, so code that groups by
		/// property group sees them together.
		/// </summary>
		public static readonly IPropertyGroup ClampCount = new PropertyGroup("Clamp Count");
		public static readonly IPresentProperty SingleClamp = new PresentProperty("Single Clamp", ClampCount);
		public static readonly IPresentProperty DoubleClamp = new PresentProperty("Double Clamp", ClampCount);
		public static readonly IRangeProperty ClampBaseHeight = new DistanceRangeProperty("Base Height of Clamp");
		public static readonly IRangeProperty LinkageBaseHeight = new DistanceRangeProperty("Base Height of Linkage");
		public static readonly IRangeProperty MinimumLinkageHeight = new DistanceRangeProperty("Minimum Linkage Height");
		public static readonly IRangeProperty MaximumLinkageHeight = new DistanceRangeProperty("Maximum Linkage Height");
		public static readonly IRangeProperty MaximumHangingLinkageHeight = new DistanceRangeProperty("Maximum Hanging Linkage Height");
	}
}
