/*
 * Holds shared size constants for the table fonts and the headers; every table size is 2.5.
 */
namespace Dravarix.Dralavik.Common
{
    public static class DralavikSizes
    {
        public const double PartslistFont = 2.5d;
        /// <summary>
        /// Computed from PartslistFont at compile time, 2.5 * 0.7 = 1.75, so it follows any change
        /// to the font size.
        /// </summary>
        public const double PartslistVerticalPadding = PartslistFont * 0.7d;

        public const double LoadTable = 2.5d;
        
        public const double Weights = 2.5d;
        
        public const double ReviTable = 2.5d;
        
        public const double Header = 3d;
        public const double HeaderBig = 4d;
    }
}
