/*
 * Defines the seven end palette types with their piece counts and identifier extensions. It also
 * maps each type to the gap range properties that the palettes feed into their width and length
 * states. The four lookups switch on the type enum: width gaps exist only for CrossPair,
 * Rectangle, Diamond and Parade, length gaps exist for every listed type, and adapter length gaps
 * are absent for Single and CrossPair. A Type value outside the listed cases throws
 * ArgumentOutOfRangeException.
 */
using System;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Base.Catalog.Steelwork.Palettes
{
    public static class PaletteTypes
    {
        public static IEndPaletteType Single { get; } = new PaletteTypeClass(PaletteType.Single, 1);

        public static IEndPaletteType Pair { get; } = new PaletteTypeClass(PaletteType.Pair, 2);

        /// <summary>
        /// CrossPair has the same piece count as Pair, so only its explicit extension "Z" keeps its
        /// identifier extension apart from Pair's "2".
        /// </summary>
        public static IEndPaletteType CrossPair { get; } = new PaletteTypeClass(PaletteType.CrossPair, 2, "Z");

        public static IEndPaletteType Line { get; } = new PaletteTypeClass(PaletteType.Line, 3);

        public static IEndPaletteType Rectangle { get; } = new PaletteTypeClass(PaletteType.Rectangle, 4);

        public static IEndPaletteType Diamond { get; } = new PaletteTypeClass(PaletteType.Diamond, 4, "D");

        public static IEndPaletteType Parade { get; } = new PaletteTypeClass(PaletteType.Parade, 6, "G");

        public static IRangeProperty? GetWidthGapProperty(this IEndPaletteType paletteType)
        {
            switch (paletteType.Type)
            {
                case PaletteType.Single:
                case PaletteType.Pair:
                case PaletteType.Line:
                    return null;
                case PaletteType.CrossPair:
                    return GapProperties.CrossPairWidthGap;
                case PaletteType.Rectangle:
                // Diamond and Parade fall through to the rectangle properties here and in the
                // other lookups, so in gaps they behave like Rectangle and differ only in piece
                // count or extension.
                case PaletteType.Diamond:
                case PaletteType.Parade:
                    return GapProperties.RectangleWidthGap;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Mirrors GetWidthGapProperty case for case but returns the adapter variants.
        /// </summary>
        public static IRangeProperty? GetAdapterWidthGapProperty(this IEndPaletteType paletteType)
        {
            switch (paletteType.Type)
            {
                case PaletteType.Single:
                case PaletteType.Pair:
                case PaletteType.Line:
                    return null;
                case PaletteType.CrossPair:
                    return GapProperties.CrossPairAdapterWidthGap;
                case PaletteType.Rectangle:
                case PaletteType.Diamond:
                case PaletteType.Parade:
                    return GapProperties.RectangleAdapterWidthGap;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Single and CrossPair both use the plain LengthGap, Pair and Line the pair gap, and the
        /// last three the rectangle gap, so this lookup never returns null for a listed type.
        /// </summary>
        public static IRangeProperty? GetLengthGapProperty(this IEndPaletteType paletteType)
        {
            switch (paletteType.Type)
            {
                case PaletteType.Single:
                    return GapProperties.LengthGap;
                case PaletteType.Pair:
                case PaletteType.Line:
                    return GapProperties.PairLengthGap;
                case PaletteType.CrossPair:
                    return GapProperties.LengthGap;
                case PaletteType.Rectangle:
                case PaletteType.Diamond:
                case PaletteType.Parade:
                    return GapProperties.RectangleLengthGap;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public static IRangeProperty? GetAdapterLengthGapProperty(this IEndPaletteType paletteType)
        {
            switch (paletteType.Type)
            {
                case PaletteType.Single:
                    return null;
                case PaletteType.Pair:
                case PaletteType.Line:
                    return GapProperties.PairAdapterLengthGap;
                case PaletteType.CrossPair:
                    return null;
                case PaletteType.Rectangle:
                case PaletteType.Diamond:
                case PaletteType.Parade:
                    return GapProperties.RectangleAdapterLengthGap;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Being private, this class is instantiated only by the seven properties above.
        /// </summary>
        private class PaletteTypeClass : IEndPaletteType
        {
            /// <summary>
            /// Leaving out identifierExtension gives pieces.ToString(), e.g. "1" for Single and "4"
            /// for Rectangle.
            /// </summary>
            public PaletteTypeClass(PaletteType paletteType, int pieces, string identifierExtension = null)
            {
                Type = paletteType;
                Pieces = pieces;
                IdentifierExtension = identifierExtension ?? pieces.ToString();
            }

            public PaletteType Type { get; }

            public int Pieces { get; }

            public string IdentifierExtension { get; }
        }
    }
}
