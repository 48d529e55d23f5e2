/*
 * Defines the start palette types, each fixed by a side count, a width count and a length count.
 * T1 and T2 are aliases that return the same instances as T1x1x1 and T1x1x2.
 */
namespace Dravarix.Base.Catalog.Steelwork.Palettes
{
    public static class StartPaletteTypes
    {
        public static IStartPaletteType T1 => T1x1x1;

        public static IStartPaletteType T2 => T1x1x2;

        /// <summary>
        /// These are get-only auto properties with initializers, so each type is created once and
        /// every read returns that instance.
        /// </summary>
        public static IStartPaletteType T1x1x1 { get; } = new StartPaletteTypeClass(1, 1, 1);

        public static IStartPaletteType T1x1x2 { get; } = new StartPaletteTypeClass(1, 1, 2);

        public static IStartPaletteType T1x2x1 { get; } = new StartPaletteTypeClass(1, 2, 1);

        public static IStartPaletteType T1x2x2 { get; } = new StartPaletteTypeClass(1, 2, 2);

        public static IStartPaletteType T2x1x2 { get; } = new StartPaletteTypeClass(2, 1, 2);

        public static IStartPaletteType T2x2x1 { get; } = new StartPaletteTypeClass(2, 2, 1);

        public static IStartPaletteType T2x2x2 { get; } = new StartPaletteTypeClass(2, 2, 2);

        public static IStartPaletteType T2x2x3 { get; } = new StartPaletteTypeClass(2, 2, 3);

        private class StartPaletteTypeClass : IStartPaletteType
        {
            public StartPaletteTypeClass(int sides, int widthCount, int lengthCount)
            {
                Sides = sides;
                WidthCount = widthCount;
                LengthCount = lengthCount;
                // Pieces is the product of the three counts, so T2x2x3 has 2 × 2 × 3 = 12 pieces
                // and T1x1x1 has 1.
                Pieces = Sides * WidthCount * LengthCount;
            }

            public int Sides { get; }

            public int WidthCount { get; }

            public int LengthCount { get; }

            public int Pieces { get; }
        }
    }
}
