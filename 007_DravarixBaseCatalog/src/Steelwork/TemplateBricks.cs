/*
 * Holds static template data: an empty-named steelwork data object and a family registered with
 * it. Both are created on first use of the class, and the static constructor then runs
 * InitializeData.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Steelwork
{
    internal static class TemplateBricks
    {
        static IBaseData X { get; } = new RegularSteelworkData("");
        static IFamily Family { get; } = Identification.Identification.AddFamily("", "", X);

        public static IBrick[] Starters { get; }

        static TemplateBricks()
        {
            InitializeData();
        }

        static void InitializeData() { }
    }
}
