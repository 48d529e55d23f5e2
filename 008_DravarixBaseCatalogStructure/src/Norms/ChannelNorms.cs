namespace Dravarix.Base.Catalog.Structure.Norms
{
    /// <summary>
    /// U norms. Each row: name, flange width, depth, flange thickness, web thickness, root radius and,
    /// for tapered flanges, the flange end radius.
    /// </summary>
    internal static class ChannelNorms
    {
        static ChannelNorms()
        {
            ChannelNorm upn = Norms.AddChannelNorm(Regions.GetOrNull("En"), "UPN", "U-Stahl");
            upn.Add("UPN80", 45, 80, 8, 6, 8, 4);
            upn.Add("UPN100", 50, 100, 8.5, 6, 8.5, 4.5);
            upn.Add("UPN120", 55, 120, 9, 7, 9, 4.5);
            upn.Add("UPN140", 60, 140, 10, 7, 10, 5);
            upn.Add("UPN160", 65, 160, 10.5, 7.5, 10.5, 5.5);
            upn.Add("UPN180", 70, 180, 11, 8, 11, 5.5);
            upn.Add("UPN200", 75, 200, 11.5, 8.5, 11.5, 6);

            ChannelNorm upe = Norms.AddChannelNorm(Regions.GetOrNull("En"), "UPE", "U-Stahl, parallele Flansche");
            upe.Add("UPE80", 50, 80, 7, 4, 10);
            upe.Add("UPE100", 55, 100, 7.5, 4.5, 10);
            upe.Add("UPE120", 60, 120, 8, 5, 12);
            upe.Add("UPE140", 65, 140, 9, 5, 12);
            upe.Add("UPE160", 70, 160, 9.5, 5.5, 12);
            upe.Add("UPE200", 80, 200, 11, 6, 13);
        }
    }
}
