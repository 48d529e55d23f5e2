/*
 * Maps a column's CellAlignment to the TextJustification used when text is written. Default and
 * Left both map to Left.
 */
using Dravarix.Core.Attributes;
using System;

namespace Dravarix.Core.Listing.Tabulation
{
    public static class CellAlignmentExtensions
    {
        public static TextJustification ToTextJustification(this CellAlignment alignment)
        {
            switch (alignment) {
                case CellAlignment.Default:
                    return TextJustification.Left;

                case CellAlignment.Left:
                    return TextJustification.Left;

                case CellAlignment.Center:
                    return TextJustification.Center;

                case CellAlignment.Right:
                    return TextJustification.Right;

                // Unset has no case of its own, so it lands here and throws, just as an undefined
                // enum value would.
                default:
                    throw new ArgumentOutOfRangeException(nameof(alignment), alignment, null);
            }
        }
    }
}
