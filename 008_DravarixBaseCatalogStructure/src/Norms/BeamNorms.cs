/*
 * Registers three beam norms through Norms.AddBeamNorm, each for the region that Regions.GetOrNull
 * returns for "En", and adds one row per section, listed by rising depth.
 */
namespace Dravarix.Base.Catalog.Structure.Norms
{
    /// <summary>
    /// H and I norms. Each row: name, flange width, depth, flange thickness, web thickness, root radius.
    /// </summary>
    internal static class BeamNorms
    {
        /// <summary>
        /// A static constructor runs at most once per application domain, so each norm and row is
        /// added only once.
        /// </summary>
        static BeamNorms()
        {
            BeamNorm ipe = Norms.AddBeamNorm(Regions.GetOrNull("En"), "IPE", "IPE");
            ipe.Add("IPE80", 46, 80, 5.2, 3.8, 5);
            ipe.Add("IPE100", 55, 100, 5.7, 4.1, 7);
            ipe.Add("IPE120", 64, 120, 6.3, 4.4, 7);
            ipe.Add("IPE140", 73, 140, 6.9, 4.7, 7);
            ipe.Add("IPE160", 82, 160, 7.4, 5, 9);
            ipe.Add("IPE180", 91, 180, 8, 5.3, 9);
            ipe.Add("IPE200", 100, 200, 8.5, 5.6, 12);

            // HEA sections are shallower than they are wide; for example, HEA100 is 100 wide and
            // 96 deep.
            BeamNorm hea = Norms.AddBeamNorm(Regions.GetOrNull("En"), "HEA", "HEA");
            hea.Add("HEA100", 100, 96, 8, 5, 12);
            hea.Add("HEA120", 120, 114, 8, 5, 12);
            hea.Add("HEA140", 140, 133, 8.5, 5.5, 12);
            hea.Add("HEA160", 160, 152, 9, 6, 15);
            hea.Add("HEA180", 180, 171, 9.5, 6, 15);
            hea.Add("HEA200", 200, 190, 10, 6.5, 18);

            // HEB rows have equal width and depth; for example, HEB100 is 100 by 100.
            BeamNorm heb = Norms.AddBeamNorm(Regions.GetOrNull("En"), "HEB", "HEB");
            heb.Add("HEB100", 100, 100, 10, 6, 12);
            heb.Add("HEB120", 120, 120, 11, 6.5, 12);
            heb.Add("HEB140", 140, 140, 12, 7, 12);
            heb.Add("HEB160", 160, 160, 13, 8, 15);
            heb.Add("HEB180", 180, 180, 14, 8.5, 15);
            heb.Add("HEB200", 200, 200, 15, 9, 18);
        }
    }
}
