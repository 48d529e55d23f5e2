/*
 * Converts grid annotation modes, dimension terminators, dimension types and directed orderings
 * between PML text and enum values. Each Parse upper-cases its input, accepts the full keyword
 * and, for most values, abbreviations down to three to five letters. On unknown text it logs a
 * debug message and returns a fixed fallback instead of throwing. The ToPmlFormat methods write
 * the full keyword back, so their output parses to the same value again, except for the inherited
 * terminator, which has no PML form.
 */
using Dravarix.Base.Utils.App;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Attributes
{
    internal static class AutoGridAnotationModeFunctions
    {
        public static AutoGridAnotationMode Parse(string value)
        {
            // Value must not be null, since ToUpperInvariant is called on it; matching is
            // case-insensitive, so "labels" and "LaB" both give Labels.
            switch (value.ToUpperInvariant())
            {
                case "OFF":
                    return AutoGridAnotationMode.Off;
                case "LAB" or "LABE" or "LABEL" or "LABELS":
                    return AutoGridAnotationMode.Labels;
                // Accepts every prefix of DIMENSIONS from three letters on.
                case "DIM" or "DIME" or "DIMEN" or "DIMENS" or "DIMENSI" or "DIMENSIO" or "DIMENSION" or "DIMENSIONS":
                    return AutoGridAnotationMode.Dimensions;
                case "ALL":
                    return AutoGridAnotationMode.All;
                case "BYV" or "BYVS" or "BYVST" or "BYVSTY" or "BYVSTYL" or "BYVSTYLE":
                    return AutoGridAnotationMode.ByViewStyle;
                // Unknown text such as "LA" (too short to be an abbreviation) or an empty string
                // falls back to Off.
                default:
                    Base.Utils.App.DravarixLog.Debug("unrecognized value " + value);
                    return AutoGridAnotationMode.Off;
            }
        }

        public static string ToPmlFormat(this AutoGridAnotationMode value)
        {
            switch (value)
            {
                case AutoGridAnotationMode.Off:
                    return "Off";
                case AutoGridAnotationMode.Labels:
                    return "Labels";
                case AutoGridAnotationMode.Dimensions:
                    return "Dimensions";
                case AutoGridAnotationMode.All:
                    return "All";
                case AutoGridAnotationMode.ByViewStyle:
                // ByViewStyle and any undefined enum value both map to ByVStyle, which Parse reads
                // back as ByViewStyle.
                default:
                    return "ByVStyle";
            }
        }
    }

    public static class DimensionTerminatorCodeFunctions
    {
        public static DimensionTerminatorCode Parse(string value)
        {
            switch (value.ToUpperInvariant())
            {
                case "OFF":
                    return DimensionTerminatorCode.Off;
                case "ARR" or "ARRO" or "ARROW" or "ARROWS":
                    return DimensionTerminatorCode.Arrows;
                case "DOT" or "DOTS":
                    return DimensionTerminatorCode.Dots;
                case "NARR" or "NARRO" or "NARROW" or "NARROWD" or "NARROWDA" or "NARROWDAR" or "NARROWDART" or "NARROWDARTS":
                    return DimensionTerminatorCode.NarrowDarts;
                case "OBL" or "OBLI" or "OBLIQ" or "OBLIQU" or "OBLIQUE" or "OBLIQUES":
                    return DimensionTerminatorCode.Obliques;
                // OPEN alone matches nothing, because five letters are needed to tell open arrows
                // from open dots; it falls back to Arrows.
                case "OPENA" or "OPENAR" or "OPENARR" or "OPENARRO" or "OPENARROW" or "OPENARROWS":
                    return DimensionTerminatorCode.OpenArrows;
                case "OPEND" or "OPENDO" or "OPENDOT" or "OPENDOTS":
                    return DimensionTerminatorCode.OpenDots;
                case "SLAS" or "SLASH" or "SLASHE" or "SLASHES":
                    return DimensionTerminatorCode.Slashes;
                case "WIDE" or "WIDED" or "WIDEDA" or "WIDEDAR" or "WIDEDART" or "WIDEDARTS":
                    return DimensionTerminatorCode.WideDarts;
                // Only the full word is accepted; no abbreviation of it is recognised.
                case "INHERIT":
                    return DimensionTerminatorCode.Inherit;
                default:
                    Base.Utils.App.DravarixLog.Debug("unrecognized value " + value);
                    // The fallback is Arrows, the same value the writer uses for Inherit and
                    // undefined codes.
                    return DimensionTerminatorCode.Arrows;
            }
        }

        internal static string ToPmlFormat(this DimensionTerminatorCode value)
        {
            switch (value)
            {
                case DimensionTerminatorCode.Off:
                    return "OFF";
                case DimensionTerminatorCode.Dots:
                    return "DOTS";
                case DimensionTerminatorCode.NarrowDarts:
                    return "NARROWDARTS";
                case DimensionTerminatorCode.Obliques:
                    return "OBLIQUES";
                case DimensionTerminatorCode.OpenArrows:
                    return "OPENARROWS";
                case DimensionTerminatorCode.OpenDots:
                    return "OPENDOTS";
                case DimensionTerminatorCode.Slashes:
                    return "SLASHES";
                case DimensionTerminatorCode.WideDarts:
                    return "WIDEDARTS";
                case DimensionTerminatorCode.Inherit:
                    // Inherit has no PML string of its own; it is logged and written as ARROWS, so
                    // parsing the result gives Arrows rather than Inherit.
                    Base.Utils.App.DravarixLog.Debug("Warning: Inherited Dimension Terminator should never be translated to PDMS string. Using ARROWS instead.");
                    return "ARROWS";
                case DimensionTerminatorCode.Arrows:
                default:
                    return "ARROWS";
            }
        }
    }

    public static class DimensionTypeFunctions
    {
        public static DimensionType Parse(string value)
        {
            // Only the two full words are recognised; anything else, abbreviations included, logs
            // and falls back to Chained.
            switch (value.ToUpperInvariant())
            {
                case "CHAINED":
                    return DimensionType.Chained;
                case "BASELINE":
                    return DimensionType.Baseline;
                default:
                    Base.Utils.App.DravarixLog.Debug("unrecognized value " + value);
                    return DimensionType.Chained;
            }
        }
    }

    public static class DirectedOrderingFunctions
    {
        internal static DirectedOrdering Parse(string value)
        {
            switch (value.ToUpperInvariant())
            {
                case "AFT" or "AFTE" or "AFTER":
                    return DirectedOrdering.After;
                case "BEF" or "BEFO" or "BEFOR" or "BEFORE":
                    return DirectedOrdering.Before;
                default:
                    Base.Utils.App.DravarixLog.Debug("unrecognized value " + value);
                    return DirectedOrdering.Before;
            }
        }

        internal static string ToPmlFormat(this DirectedOrdering value)
        {
            // Everything other than After, including undefined values, is written as BEFORE,
            // matching Parse's fallback.
            return value == DirectedOrdering.After ? "AFTER" : "BEFORE";
        }

        public static DirectedOrdering Opposite(this DirectedOrdering value)
        {
            // Before becomes After and every other value becomes Before, so applying it twice
            // returns the input for the two defined values.
            return value != DirectedOrdering.Before ? DirectedOrdering.Before : DirectedOrdering.After;
        }
    }
}
