/*
 * Maps material code strings to integer material ids in two groups, and builds a shared
 * id-to-material lookup from both groups once, when the class is first used. The static
 * constructor reads the current data context's material table at that moment, so that context must
 * be ready before any member of this class is first accessed.
 */
using System.Collections.Generic;
using Dravarix.Core.Catalog;
using Dravarix.Core.DataContext;
using Dravarix.Core.Elements.Catalogue;


namespace Dravarix.Dralavik.Addin
{
	public static partial class MaterialData
	{
        public static IDictionary<string, int> EurData { get; } = new Dictionary<string, int>
        {
            { "EUR1.1076NISIH", 28845 },
            { "EUR1.4301", 90601924 },
            { "EUR1.4401", 90601925 },
            { "EUR1.4404", 40047123 },
            { "EUR1.4507", 90601954 }
        };

        public static IDictionary<string, int> UncData { get; } = new Dictionary<string, int>
        {
            { "UNCAISI304", 28842 },
            { "UNCAISI316", 90604028 },
            { "UNCUNSS30400", 4098521 },
            { "UNCUNSS31600", 90601934 },
            { "UNCUNSS31803", 90604021 },
            { "UNCUNSS32304", 90604203 },
            { "UNCUNSS32550", 90604030 },
            { "UNCUNSS32650", 90604035 },
            { "UNCUNSS32750", 90604101 },
            { "UNCUNSS32900", 90604204 },
            { "UNCUNSS34553", 90604410 },
            { "UNCUNSS39274", 90604402 },
            { "UNCUNSS43500", 90601931 },
            { "UNCUNSN08028", 90604018 },
            { "UNCUNSN08354", 90604015 },
            { "UNCUNSN08367", 90604022 }
        };

        /// <summary>
        /// Filled only by the static constructor and keyed by the ids from both groups, so an id
        /// listed twice, in either group, makes Add throw and the class fails to initialize.
        /// </summary>
        public static IDictionary<int, IMaterialText> Materials { get; } = new Dictionary<int, IMaterialText>();

        static MaterialData()
        {
            IMaterialTable materialTable = DataContextDataSource.Current.MaterialTable;
            
            // The property initializers for EurData and UncData run before this constructor body,
            // so both groups are already filled here.
            foreach (string item in EurData.Keys) Materials.Add(EurData[item], materialTable.GetMaterial(EurData[item]));
            foreach (string item in UncData.Keys) Materials.Add(UncData[item], materialTable.GetMaterial(UncData[item]));
        }

    }
}
