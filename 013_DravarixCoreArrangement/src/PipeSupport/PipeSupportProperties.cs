using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Core.Arrangement.PipeSupport
{
	public static class ScrewProperties
	{
		public static IPresentProperty UsePclaDepth { get; } = new PresentProperty(description: "Use screw-in depth of PCLA");
		public static IPresentProperty UseNutOnSclaDepth { get; } = new PresentProperty(description: "Use screw-in depth of SCLA for nuts");
		public static IPresentProperty UseSocketOnSclaDepth { get; } = new PresentProperty(description: "Use screw-in depth of SCLA for sockets");
		public static IPresentProperty UseSclaDepth { get; } = new PresentProperty(description: "Use screw-in depth of SCLA");
		public static IPresentProperty UseShoeFixationDepth { get; } = new PresentProperty(description: "Use pipe shoe fixation depth (can be shoe or set)");

		public static IRangeProperty PclaDepth = new DistanceRangeProperty(description: "Screw-in Depth of PCLA");
		public static IRangeProperty SclaDepth = new DistanceRangeProperty(description: "Screw-in Depth of SCLA");
		public static IRangeProperty UpperClampThickness = new DistanceRangeProperty(description: "Clamp Thickness towards pipe (usually shoe or set)");
		public static IRangeProperty LowerClampThickness = new DistanceRangeProperty(description: "Clamp Thickness towards steel (usually flange thickness or steel depth)");
		public static IRangeProperty DowelSpread = new DistanceRangeProperty(description: "Dowel Spread");
	}

	public static class PipeShoeProperties
	{
		public static IRangeProperty PlateWidth = new DistanceRangeProperty(description: "Pipe Shoe Plate Width");
		public static IRangeProperty PlateThickness = new DistanceRangeProperty(description: "Pipe Shoe Plate Thickness");
	}
}
