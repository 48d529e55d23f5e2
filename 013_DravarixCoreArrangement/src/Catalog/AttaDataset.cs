/*
 * Holds settable static string names, each starting with a default value, which any code can read
 * or replace at run time.
 */
namespace Dravarix.Core.Arrangement.Catalog
{
    public static class AttaDataset
    {
        public static string Bore { get; set; } = "DN";
        public static string OutsideDiameter { get; set; } = "ODA";
        public static string PipeClearance { get; set; } = "PCDP";
        public static string CenterlineDistance { get; set; } = "CLDP";
        public static string LinkageStart { get; set; } = "LSDP";
    }
}
