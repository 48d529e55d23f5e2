/*
 * Defines rod sizes as objects with a bore number and a caption, plus shared instances in
 * RodSizes. RodSize has no equality override, so it compares by reference. M16 and AM16 share bore
 * 16 yet are different keys, as are G12 and AG12, and a new RodSize(6, "M6") does not match
 * RodSizes.M6.
 */
namespace Dravarix.Base.Catalog.Pipework.Base
{
    public static class RodSizes
    {
        public static RodSize M6 = new RodSize(6, "M6");
        public static RodSize M8 = new RodSize(8, "M8");
        public static RodSize M10 = new RodSize(10, "M10");
        public static RodSize M12 = new RodSize(12, "M12");
        public static RodSize M16 = new RodSize(16, "M16");
        public static RodSize G12 = new RodSize(21, "G12");
        public static RodSize G34 = new RodSize(26, "G34");
        public static RodSize AM16 = new RodSize(16, "AM16");
        public static RodSize AG12 = new RodSize(21, "AG12");
    }

    public class RodSize
    {
        public int Bore { get; }
        public string Caption { get; }

        public RodSize(int bore, string caption)
        {
            Bore = bore;
            Caption = caption;
        }

        public RodSizeData WithCenterlineDistance(double baseHeight)
        {
            return RodSizeData.Create(this, baseHeight);
        }
    }
}
