/*
 * Registers a square and a rectangular hollow-section norm through Norms.AddBoxNorm, each for the
 * region that Regions.GetOrNull returns for "En", and adds one row per section.
 */
namespace Dravarix.Base.Catalog.Structure.Norms
{
    /// <summary>
    /// Hollow section norms. Each row: name, width, depth, wall thickness, outer and inner corner radius.
    /// </summary>
    internal static class BoxNorms
    {
        static BoxNorms()
        {
            BoxNorm square = Norms.AddBoxNorm(Regions.GetOrNull("En"), "SHS", "Quadratrohr");
            square.Add("SHS40x40x3", 40, 40, 3, 6, 3);
            square.Add("SHS50x50x4", 50, 50, 4, 8, 4);
            square.Add("SHS60x60x4", 60, 60, 4, 8, 4);
            square.Add("SHS80x80x5", 80, 80, 5, 10, 5);
            square.Add("SHS100x100x5", 100, 100, 5, 10, 5);
            // In the other rows the outer and inner radii are twice and once the wall thickness,
            // for example 6 and 3 for a thickness of 3. This row and RHS200x100x8 use 20 and 12
            // instead.
            square.Add("SHS100x100x8", 100, 100, 8, 20, 12);

            BoxNorm rectangular = Norms.AddBoxNorm(Regions.GetOrNull("En"), "RHS", "Rechteckrohr");
            // The name's larger size is passed as the depth, so RHS100x50x4 gets width 50 and
            // depth 100.
            rectangular.Add("RHS100x50x4", 50, 100, 4, 8, 4);
            rectangular.Add("RHS120x60x5", 60, 120, 5, 10, 5);
            rectangular.Add("RHS150x100x6", 100, 150, 6, 12, 6);
            rectangular.Add("RHS200x100x8", 100, 200, 8, 20, 12);
        }
    }
}
