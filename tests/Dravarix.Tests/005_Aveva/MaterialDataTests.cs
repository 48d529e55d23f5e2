using Aveva.Core.Database;
using Dravarix.Base.Addin;
using Dravarix.Core.Elements;
using Dravarix.Dralavik.Addin;
using Dravarix.Tests.Core;
using Stubs.Aveva;
using Xunit;

namespace Dravarix.Tests.DralavikAveva
{
    public class MaterialDataTests
    {
        /// <summary>
        ///     The material table of the data context holds the catalogue's material texts /LIS/MAT/&lt;number&gt; for each
        ///     EUR and UNC material number; a number whose text the catalogue lacks holds none.
        /// </summary>
        [Fact]
        public void MaterialsHoldTheCatalogueMaterialTextOfEachEurAndUncNumber()
        {
            CoreProject.OpenWithZone("dravarix-materials");
            // As the start-up's catalogue functions (behind the licence check) point the add-in at the host's elements.
            AddinConfiguration.GetElementOrNull = ElementFactory.GetOrNull;
            var world = HostProject.AddDatabase(7001, DbType.CATA, "LIS/CATA");
            HostProject.Create(world, DbElementTypeInstance.SMTEXT, "/LIS/MAT/90601924");
            HostProject.Create(world, DbElementTypeInstance.SMTEXT, "/LIS/MAT/28842");

            Assert.Equal(MaterialData.EurData.Count + MaterialData.UncData.Count, MaterialData.Materials.Count);
            Assert.Equal("/LIS/MAT/90601924", MaterialData.Materials[MaterialData.EurData["EUR1.4301"]].Name);
            Assert.Equal("/LIS/MAT/28842", MaterialData.Materials[MaterialData.UncData["UNCAISI304"]].Name);
            Assert.Null(MaterialData.Materials[MaterialData.EurData["EUR1.4401"]]);
        }
    }
}
