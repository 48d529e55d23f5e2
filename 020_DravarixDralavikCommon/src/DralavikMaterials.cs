using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements.Catalogue;

namespace Dravarix.Dralavik.Common
{
    /// <summary>
    /// The material texts of the steels the Dralavik tools offer, named /LIS/MAT/&lt;steel&gt; beside /LIS/MAT/Common.
    /// </summary>
    public static class DralavikMaterials
    {
        public static IMaterialText S235JR => Get("S235JR");
        public static IMaterialText S355J2 => Get("S355J2");
        public static IMaterialText M16Mo3 => Get("16Mo3");
        public static IMaterialText M13CrMo4_5 => Get("13CrMo4-5");
        public static IMaterialText M10CrMo9_10 => Get("10CrMo9-10");
        public static IMaterialText X10CrMoVNb9_1 => Get("X10CrMoVNb9-1");

        private static IMaterialText Get(string steel) => ElementProvider.GetOrNullWithWarning<IMaterialText>("/LIS/MAT/" + steel);
    }
}
