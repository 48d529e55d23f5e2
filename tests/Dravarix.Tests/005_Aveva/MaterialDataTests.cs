using System;
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Addin;
using Dravarix.Core.Elements;
using Dravarix.Dralavik.Addin;
using Dravarix.Dralavik.Aveva;
using Dravarix.Tests.Core;
using Dravarix.Tests.Utils;
using Stubs.Aveva;
using Xunit;

namespace Dravarix.Tests.DralavikAveva
{
    /// <summary>The material data (static, loaded once) and LisAddin.Test, which loads it: one project for both.</summary>
    public class MaterialDataTests
    {
        /// <summary>
        ///     The catalogue's material texts, and the four specification worlds LisAddin.Test names (=15183/6,
        ///     =15183/64833, =15185/10736, =8253/42158), each with a specification of two components.
        /// </summary>
        private static readonly Lazy<(DbElement Common, List<DbElement> Components)> Project = new Lazy<(DbElement, List<DbElement>)>(() =>
        {
            CoreProject.OpenWithZone("dravarix-materials");
            // As the start-up's catalogue functions (behind the licence check) point the add-in at the host's elements.
            AddinConfiguration.GetElementOrNull = ElementFactory.GetOrNull;
            var world = HostProject.AddDatabase(7001, DbType.CATA, "LIS/CATA");
            HostProject.Create(world, DbElementTypeInstance.SMTEXT, "/LIS/MAT/90601924");
            HostProject.Create(world, DbElementTypeInstance.SMTEXT, "/LIS/MAT/28842");
            var common = HostProject.Create(world, DbElementTypeInstance.SMTEXT, "/LIS/MAT/Common");
            var components = new List<DbElement>();
            foreach (var (number, sequences) in new[] { (15183, new[] { 6, 64833 }), (15185, new[] { 10736 }), (8253, new[] { 42158 }) })
            {
                var database = HostProject.AddDatabase(number, DbType.CATA, "LIS/SPEC" + number);
                foreach (var sequence in sequences)
                {
                    HostProject.SetNextSequence(number, sequence);
                    var specification = HostProject.Create(HostProject.Create(database, DbElementTypeInstance.SPWLD), DbElementTypeInstance.SPECIFICATION);
                    components.Add(HostProject.Create(specification, DbElementTypeInstance.SPCOMPONENT));
                    components.Add(HostProject.Create(specification, DbElementTypeInstance.SPCOMPONENT));
                }
            }

            return (common, components);
        });

        /// <summary>
        ///     The material table of the data context holds the catalogue's material texts /LIS/MAT/&lt;number&gt; for each
        ///     EUR and UNC material number; a number whose text the catalogue lacks holds none.
        /// </summary>
        [Fact]
        public void MaterialsHoldTheCatalogueMaterialTextOfEachEurAndUncNumber()
        {
            Assert.NotNull(Project.Value.Common);

            Assert.Equal(MaterialData.EurData.Count + MaterialData.UncData.Count, MaterialData.Materials.Count);
            Assert.Equal("/LIS/MAT/90601924", MaterialData.Materials[MaterialData.EurData["EUR1.4301"]].Name);
            Assert.Equal("/LIS/MAT/28842", MaterialData.Materials[MaterialData.UncData["UNCAISI304"]].Name);
            Assert.Null(MaterialData.Materials[MaterialData.EurData["EUR1.4401"]]);
        }

        /// <summary>
        ///     Test() gives every specification component of the four specification worlds it names the material text
        ///     /LIS/MAT/Common; a world missing from the project is warned about and passed over. Without /LIS/MAT/Common
        ///     Test leaves the components' materials as they are.
        /// </summary>
        [Fact]
        public void TestGivesTheComponentsOfTheFourSpecificationWorldsTheCommonMaterial()
        {
            var (common, components) = Project.Value;
            LogRecorder.Listen();

            new LisAddin().Test();

            Assert.All(components, component => Assert.Equal(common, component.GetElement(DbAttributeInstance.MATX)));

            components.Last().Owner.Owner.Delete();
            new LisAddin().Test();
            Assert.True(LogRecorder.Printed("Error: Cannot provide element »=8253/42158«.  Are the Dralavik databases correctly installed?"));

            common.Delete();
            new LisAddin().Test();
            Assert.Equal(common, components.First().GetElement(DbAttributeInstance.MATX));
        }
    }
}
