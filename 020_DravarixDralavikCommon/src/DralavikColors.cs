/*
 * Holds shared indexed colors for the PartslistText, LoadTable, Weights and ReviTable drawings.
 * Every text entry uses index 51 and every border or line entry uses index 22, so each table keeps
 * its own field but all look alike.
 */
using Dravarix.Core.Attributes;

namespace Dravarix.Dralavik.Common
{
    public static class DralavikColors
    {
        public static readonly IndexedColor PartslistText = new IndexedColor(51);
        public static readonly IndexedColor PartslistBorder = new IndexedColor(22);
        
        public static readonly IndexedColor LoadTableText = new IndexedColor(51);
        public static readonly IndexedColor LoadTableBorder = new IndexedColor(22);
        
        public static readonly IndexedColor WeightsText = new IndexedColor(51);
        /// <summary>
        /// Weights names its pair Lines rather than Border, but it still uses index 22.
        /// </summary>
        public static readonly IndexedColor WeightsLines = new IndexedColor(22);
        
        public static readonly IndexedColor ReviTableText = new IndexedColor(51);
        public static readonly IndexedColor ReviTableBorder = new IndexedColor(22);
    }
}
