/*
 * Maps a clamp's width range to standard pipe sizes, using three fixed tables filled once by the
 * static constructor. Bore lookups use the threaded table whatever the clamp material, while
 * diameter lookups pick their tables by material. Each lookup takes the first entry that the
 * table's provider reports as a match for the range. Both the bore and the diameter lookup come as
 * a Try form with an out value and as a nullable form.
 */
namespace Dravarix.Base.Catalog.Pipework.PipeSize
{
    public static class PipeSizes
    {
        public static IPipeSizeProvider ThreadedPipeSizes { get; }
        public static IPipeSizeProvider SteelPipeSizes { get; }
        public static IPipeSizeProvider StainlessSteelPipeSizes { get; }

        /// <summary>
        /// When nothing matches, bore is set to 0 and false is returned. PipeClamp acts on the
        /// return value, not on the 0.
        /// </summary>
        public static bool TryGetStandardBore(double minimumClampWidth, double maximumClampWidth, out int bore)
        {
            if (ThreadedPipeSizes.TryGetFirstMatch(minimumClampWidth, maximumClampWidth, out var size))
            {
                bore = size.Bore;
                return true;
            }
            bore = 0;
            return false;
        }

        /// <summary>
        /// Runs the same threaded-table lookup as TryGetStandardBore, but returns null instead of
        /// false.
        /// </summary>
        public static int? GetStandardBore(double minimumClampWidth, double maximumClampWidth)
        {
            if (ThreadedPipeSizes.TryGetFirstMatch(minimumClampWidth, maximumClampWidth, out var size))
            {
                return size.Bore;
            }
            return null;
        }

        /// <summary>
        /// Stainless steel clamps consult only the stainless table and fail if it has no match. Any
        /// other material tries the threaded table first and falls back to the steel table, so a
        /// range matched by both gets the threaded diameter.
        /// </summary>
        public static bool TryGetStandardDiameter(double minimumClampWidth, double maximumClampWidth, Pipework.Base.PipeClampMaterial clampMaterial, out double standardDiameter)
        {
            if (clampMaterial == Pipework.Base.PipeClampMaterial.StainlessSteel)
            {
                if (StainlessSteelPipeSizes.TryGetFirstMatch(minimumClampWidth, maximumClampWidth, out var size))
                {
                    standardDiameter = size.Diameter;
                    return true;
                }
                standardDiameter = 0;
                return false;
            }
            if (ThreadedPipeSizes.TryGetFirstMatch(minimumClampWidth, maximumClampWidth, out var threadedSize))
            {
                standardDiameter = threadedSize.Diameter;
                return true;
            }
            if (SteelPipeSizes.TryGetFirstMatch(minimumClampWidth, maximumClampWidth, out var steelSize))
            {
                standardDiameter = steelSize.Diameter;
                return true;
            }
            standardDiameter = 0;
            return false;
        }

        /// <summary>
        /// Wraps TryGetStandardDiameter as a nullable result. PipeClamp uses it for its default
        /// width and falls back to the minimum width on null.
        /// </summary>
        public static double? GetStandardDiameterOrNull(double minimumClampWidth, double maximumClampWidth, Pipework.Base.PipeClampMaterial clampMaterial)
        {
            if (TryGetStandardDiameter(minimumClampWidth, maximumClampWidth, clampMaterial, out var diameter))
            {
                return diameter;
            }
            return null;
        }

        /// <summary>
        /// Runs once before the first access to any member, so the three providers are set before
        /// any lookup.
        /// </summary>
        static PipeSizes()
        {
            var threadedPipeSizes = new PipeSizeProvider();
            threadedPipeSizes.Add(6, 10.2);
            threadedPipeSizes.Add(8, 13.5);
            threadedPipeSizes.Add(10, 17.2);
            threadedPipeSizes.Add(15, 21.3);
            threadedPipeSizes.Add(20, 26.9);
            threadedPipeSizes.Add(25, 33.7);
            threadedPipeSizes.Add(32, 42.4);
            threadedPipeSizes.Add(40, 48.3);
            threadedPipeSizes.Add(50, 60.3);
            threadedPipeSizes.Add(65, 76.1);
            threadedPipeSizes.Add(80, 88.9);
            threadedPipeSizes.Add(100, 114.3);
            threadedPipeSizes.Add(125, 139.7);
            threadedPipeSizes.Add(150, 165.1);
            ThreadedPipeSizes = threadedPipeSizes;

            // The steel table matches the threaded one through 8 but differs from 10 on (16
            // against 17.2). It extends to 600, with 21 entries against the threaded 14.
            var steelPipeSizes = new PipeSizeProvider();
            steelPipeSizes.Add(6, 10.2);
            steelPipeSizes.Add(8, 13.5);
            steelPipeSizes.Add(10, 16);
            steelPipeSizes.Add(15, 20);
            steelPipeSizes.Add(20, 25);
            steelPipeSizes.Add(25, 30);
            steelPipeSizes.Add(32, 35);
            steelPipeSizes.Add(40, 44.5);
            steelPipeSizes.Add(50, 51);
            steelPipeSizes.Add(65, 63.5);
            steelPipeSizes.Add(80, 82.5);
            steelPipeSizes.Add(100, 108);
            steelPipeSizes.Add(125, 133);
            steelPipeSizes.Add(150, 159);
            steelPipeSizes.Add(200, 193.7);
            steelPipeSizes.Add(250, 273);
            steelPipeSizes.Add(300, 323.9);
            steelPipeSizes.Add(350, 355.6);
            steelPipeSizes.Add(400, 406.4);
            steelPipeSizes.Add(500, 508);
            steelPipeSizes.Add(600, 610);
            SteelPipeSizes = steelPipeSizes;

            // The stainless table repeats the threaded rows through 125 and differs at 150 (168.3
            // against 165.1). It runs to 600 and adds a 450 row that the steel table lacks, for 22
            // entries.
            var stainlessSteelPipeSizes = new PipeSizeProvider();
            stainlessSteelPipeSizes.Add(6, 10.2);
            stainlessSteelPipeSizes.Add(8, 13.5);
            stainlessSteelPipeSizes.Add(10, 17.2);
            stainlessSteelPipeSizes.Add(15, 21.3);
            stainlessSteelPipeSizes.Add(20, 26.9);
            stainlessSteelPipeSizes.Add(25, 33.7);
            stainlessSteelPipeSizes.Add(32, 42.4);
            stainlessSteelPipeSizes.Add(40, 48.3);
            stainlessSteelPipeSizes.Add(50, 60.3);
            stainlessSteelPipeSizes.Add(65, 76.1);
            stainlessSteelPipeSizes.Add(80, 88.9);
            stainlessSteelPipeSizes.Add(100, 114.3);
            stainlessSteelPipeSizes.Add(125, 139.7);
            stainlessSteelPipeSizes.Add(150, 168.3);
            stainlessSteelPipeSizes.Add(200, 219.1);
            stainlessSteelPipeSizes.Add(250, 273);
            stainlessSteelPipeSizes.Add(300, 323.9);
            stainlessSteelPipeSizes.Add(350, 355.6);
            stainlessSteelPipeSizes.Add(400, 406.4);
            stainlessSteelPipeSizes.Add(450, 457);
            stainlessSteelPipeSizes.Add(500, 508);
            stainlessSteelPipeSizes.Add(600, 610);
            StainlessSteelPipeSizes = stainlessSteelPipeSizes;
        }
    }
}
