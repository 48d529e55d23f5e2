/*
 * Declares distance range properties whose captions name gaps, thicknesses and depths. These cover
 * clamping, adapters, palettes, counterplates, anchors, cast-in channels and slots. Each is a
 * single DistanceRangeProperty created during type initialization.
 */
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.Profiles
{
    public static class GapProperties
    {
        /// <summary>
        /// The first four entries are public static fields rather than get-only properties, so
        /// other code can reassign them. The rest always return the instance created at
        /// initialization.
        /// </summary>
        public static IRangeProperty ClampingWidthGap = 
            new DistanceRangeProperty("Gap along Width for Clamping");
        public static IRangeProperty ClampingAdapterWidthGap = 
            new DistanceRangeProperty("Gap along Adapter Width for Clamping");
        public static IRangeProperty ClampingFlangeThickness = 
            new DistanceRangeProperty("Clamping Flange Thickness");
        public static IRangeProperty CounterplateAdapterWidthGap = 
            new DistanceRangeProperty("Gap along Adapter Width for Counterplate");
        /// <summary>
        /// Plate thickness comes in three levels: plain, sub adapter and adapter.
        /// </summary>
        public static IRangeProperty PlateThickness { get; } = 
            new DistanceRangeProperty("Plate Thickness");
        public static IRangeProperty SubAdapterPlateThickness { get; } = 
            new DistanceRangeProperty("Sub Adapter Plate Thickness");
        public static IRangeProperty AdapterPlateThickness { get; } = 
            new DistanceRangeProperty("Adapter Plate Thickness");
        /// <summary>
        /// The general width and length gaps, with their adapter counterparts, come before the
        /// palette-specific variants further down.
        /// </summary>
        public static IRangeProperty WidthGap { get; } = 
            new DistanceRangeProperty("Gap along Width");
        public static IRangeProperty AdapterWidthGap { get; } = 
            new DistanceRangeProperty("Gap along Adapter Width");
        public static IRangeProperty LengthGap { get; } = 
            new DistanceRangeProperty("Gap along Length");
        public static IRangeProperty AdapterLengthGap { get; } = 
            new DistanceRangeProperty("Gap along Adapter Length for");
        /// <summary>
        /// A single property covers either the depth or the flange thickness of the ending.
        /// </summary>
        public static IRangeProperty DepthOrFlangeThickness { get; } = 
            new DistanceRangeProperty("Depth/Flange for Ending");
        public static IRangeProperty SteelThickness { get; } = 
            new DistanceRangeProperty("Thickness of Owning");
        /// <summary>
        /// Pair palettes use a length gap, cross pair palettes a width gap, and rectangle palettes
        /// both.
        /// </summary>
        public static IRangeProperty PairLengthGap { get; } = 
            new DistanceRangeProperty("Gap along Length for Pair Palettes");
        public static IRangeProperty CrossPairWidthGap { get; } = 
            new DistanceRangeProperty("Gap along Width for CrossPair Palettes");
        public static IRangeProperty RectangleWidthGap { get; } = 
            new DistanceRangeProperty("Gap along Width for Rectangle Palettes");
        public static IRangeProperty RectangleLengthGap { get; } = 
            new DistanceRangeProperty("Gap along Length for Rectangle Palettes");
        /// <summary>
        /// The adapter variants follow the same split: length for pair, width for cross pair, and
        /// both for rectangle.
        /// </summary>
        public static IRangeProperty PairAdapterLengthGap { get; } = 
            new DistanceRangeProperty("Gap along Adapter Length for Pair Palettes");
        public static IRangeProperty CrossPairAdapterWidthGap { get; } = 
            new DistanceRangeProperty("Gap along Adapter Width for CrossPair Palettes");
        public static IRangeProperty RectangleAdapterWidthGap { get; } = 
            new DistanceRangeProperty("Gap along Adapter Width for Rectangle Palettes");
        public static IRangeProperty RectangleAdapterLengthGap { get; } = 
            new DistanceRangeProperty("Gap along Adapter Length for Rectangle Palettes");
        /// <summary>
        /// The counterplate has a width gap here and an adapter width gap among the fields above,
        /// plus a depth.
        /// </summary>
        public static IRangeProperty CounterplateWidthGap { get; } = 
            new DistanceRangeProperty("Gap along Width for Counterplate");
        public static IRangeProperty CounterplateDepthGap { get; } = 
            new DistanceRangeProperty("Depth of Counterplate");
        /// <summary>
        /// Anchors carry a general width and length gap, plus separate pairs for wall anchors and
        /// steel anchors.
        /// </summary>
        public static IRangeProperty AnchorWidthGap { get; } = 
            new DistanceRangeProperty("Gap along Width for Anchors");
        public static IRangeProperty AnchorLengthGap { get; } = 
            new DistanceRangeProperty("Gap along Length for Anchors");
        public static IRangeProperty WallAnchorWidthGap { get; } = 
            new DistanceRangeProperty("Gap along Width for Wall Anchors");
        public static IRangeProperty WallAnchorLengthGap { get; } = 
            new DistanceRangeProperty("Gap along Length for Wall Anchors");
        public static IRangeProperty SteelAnchorWidthGap { get; } = 
            new DistanceRangeProperty("Gap along Width for Steel Anchors");
        public static IRangeProperty SteelAnchorLengthGap { get; } = 
            new DistanceRangeProperty("Gap along Length for Steel Anchors");
        /// <summary>
        /// Drill side thickness is the only thickness here that is not tied to a plate, flange or
        /// the owning profile.
        /// </summary>
        public static IRangeProperty DrillSideThickness { get; } = 
            new DistanceRangeProperty("Drill Side Thickness");
        /// <summary>
        /// Cast-in channels and slots each get their own width and length gap.
        /// </summary>
        public static IRangeProperty CastInChannelWidthGap { get; } = 
            new DistanceRangeProperty("Gap along Width for Cast-In-Channel");
        public static IRangeProperty CastInChannelLengthGap { get; } = 
            new DistanceRangeProperty("Gap along Length for Cast-In-Channel");
        public static IRangeProperty SlotWidthGap { get; } = 
            new DistanceRangeProperty("Gap along Width for Slots");
        public static IRangeProperty SlotLengthGap { get; } = 
            new DistanceRangeProperty("Gap along Length for Slots");
    }
}
