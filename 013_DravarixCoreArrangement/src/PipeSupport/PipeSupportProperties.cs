/*
 * Holds shared screw and pipe-shoe configuration properties in two static classes. Get-only
 * presence flags name which screw-in depth source to use, and distance ranges hold the depths,
 * clamp thicknesses and dowel spread.
 */
using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Core.Arrangement.PipeSupport
{
	public static class ScrewProperties
	{
		/// <summary>
		/// The flags are get-only auto-properties, so they cannot be replaced once initialized.
		/// </summary>
		public static IPresentProperty UsePclaDepth { get; } = new PresentProperty("Use screw-in depth of PCLA");
		public static IPresentProperty UseNutOnSclaDepth { get; } = new PresentProperty("Use screw-in depth of SCLA for nuts");
		public static IPresentProperty UseSocketOnSclaDepth { get; } = new PresentProperty("Use screw-in depth of SCLA for sockets");
		public static IPresentProperty UseSclaDepth { get; } = new PresentProperty("Use screw-in depth of SCLA");
		public static IPresentProperty UseShoeFixationDepth { get; } = new PresentProperty("Use pipe shoe fixation depth (can be shoe or set)");

		/// <summary>
		/// These range members are public fields, not get-only properties, so assignment to them is
		/// not prevented.
		/// </summary>
		public static IRangeProperty PclaDepth = new DistanceRangeProperty("Screw-in Depth of PCLA");
		public static IRangeProperty SclaDepth = new DistanceRangeProperty("Screw-in Depth of SCLA");
		/// <summary>
		/// Upper and lower thickness differ by side: one faces the pipe and the other faces the
		/// steel.
		/// </summary>
		public static IRangeProperty UpperClampThickness = new DistanceRangeProperty("Clamp Thickness towards pipe (usually shoe or set)");
		public static IRangeProperty LowerClampThickness = new DistanceRangeProperty("Clamp Thickness towards steel (usually flange thickness or steel depth)");
		public static IRangeProperty DowelSpread = new DistanceRangeProperty("Dowel Spread");
	}

	/// <summary>
	/// Holds the plate width and plate thickness as distance ranges.
	/// </summary>
	public static class PipeShoeProperties
	{
		public static IRangeProperty PlateWidth = new DistanceRangeProperty("Pipe Shoe Plate Width");
		public static IRangeProperty PlateThickness = new DistanceRangeProperty("Pipe Shoe Plate Thickness");
	}
}
