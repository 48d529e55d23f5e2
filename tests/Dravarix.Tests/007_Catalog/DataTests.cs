/*
 * Tests the catalogue data registries: migration of an old catalogue id, item descriptions built
 * from part sets and variants, and length-based items that take the parts of an order length.
 * Parts are registered with an add-in item number and an English text. Items are read back through
 * names that the constructor's identifier function turns into '/DRAVARIX/' paths. The registries
 * are static and keep their entries between tests, so the length theory registers its rod only on
 * the first row.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Catalog.Infrastructure;
using Xunit;

namespace Dravarix.Tests.BaseCatalog
{
    [Collection("007 Catalog")]
    public class DataTests
    {
        public DataTests()
        {
            // as AvevaCatalog.InitializeCatalogFunctions names the catalogue items
            CatalogConfiguration.GetStringIdentifier = dravarixId => "/DRAVARIX/" + dravarixId;
        }

        private static void AddPart(string dravarixId, string itemNumber, string english)
        {
            // Each part gets the normal description type with the same fixed numbers and empty
            // strings. The same text is used for the neutral and the English language.
            PartData.Add(dravarixId, "", "", PartDescriptionType.Normal, 1.0, 0.0, 0.0,
                         new Dictionary<ItemNumberType, string> { { ItemNumberType.Addin, itemNumber } },
                         new Dictionary<DravarixLanguage, string> { { DravarixLanguage.Neutral, english }, { DravarixLanguage.English, english } });
        }

        /// <summary>
        /// Joins each description's add-in item number and English text with a space. A description
        /// without a number therefore starts with a space, as in ' MISSING'.
        /// </summary>
        private static string[] Texts(IEnumerable<IPartDescription> descriptions) =>
            descriptions.Select(d => d.GetAddinItemNumber() + " " + d.GetDescriptionText(DravarixLanguage.English)).ToArray();

        [Fact]
        public void AnOldCatalogIdMigratesToTheDataOfTheItemNamedForIt()
        {
            // GetBlueprint is static and shared. It is saved here and restored in finally, so
            // later tests get the previous function back.
            var getBlueprint = CatalogConfiguration.GetBlueprint;
            CatalogConfiguration.GetBlueprint = dravarixId => new BaseBlueprint(CatalogConfiguration.GetStringIdentifier(dravarixId));
            try
            {
                var console = new SteelworkData("D-NEWCONSOLE");
                // The old full id is mapped to the new item's bare id. GetOrNull is expected to
                // return the very data created above.
                MigrationData.Register("/DRAVARIX/D-OLDCONSOLE", "D-NEWCONSOLE");

                Assert.Same(console, MigrationData.GetOrNull("/DRAVARIX/D-OLDCONSOLE"));
            }
            finally
            {
                CatalogConfiguration.GetBlueprint = getBlueprint;
            }
        }

        [Fact]
        public void AnItemIsDescribedByThePartsOfItsSetsAndItsVariantByItsOwn()
        {
            AddPart("D-CLAMP", "100100", "Pipe clamp");
            AddPart("D-BOLT", "100200", "Bolt M12");
            AddPart("D-SCLAMP", "100300", "Pipe clamp, stainless");
            PartDataSet.Add("D-CLAMPSET", "D-CLAMP", "D-BOLT");
            // The item names two sets: D-CLAMPSET exists and D-NOSUCHSET does not. The unknown set
            // is expected to appear as a description with no item number and the text MISSING.
            ItemDataRegistry.Add("D-ITEM", "D-FAMILY", "D-LINK", "", "D-CLAMPSET", "D-NOSUCHSET");
            // The Scattered variant names parts directly instead of a set, so its descriptions are
            // the stainless clamp and the bolt, in that order.
            ItemDataRegistry.AddVariant("D-ITEM", "Scattered", "D-FAMILY", "D-LINK", "", "D-SCLAMP", "D-BOLT");

            var item = ItemDataRegistry.ViaName.Get("/DRAVARIX/D-ITEM");

            Assert.Equal(new[] { "100100 Pipe clamp", "100200 Bolt M12", " MISSING" }, Texts(item.Descriptions));
            Assert.Equal(new[] { "100300 Pipe clamp, stainless", "100200 Bolt M12" },
                         Texts(item.ForVariant.Get(ItemDataVariantType.Scattered.ToUserName()).Descriptions));
            Assert.Same(item, ItemDataRegistry.ViaFamilyDravarixId.Get("D-FAMILY").Single());
            Assert.Equal("D-LINK", item.LinkageDravarixId);
        }

        [Theory]
        [InlineData(800, "100500 Rod 1000")]
        [InlineData(1000, "100500 Rod 1000")]
        [InlineData(1001, "100600 Rod 2000")]
        [InlineData(2500, "100400 Rod")]
        public void ALengthBasedItemIsDescribedByThePartsOfTheNextOrderLength(int actualLength, string expected)
        {
            // The theory rows share the static registry, so only the first row registers L-ROD and
            // its parts; later rows reuse them.
            if (!LengthBasedItemDataRegistry.ViaDravarixId.TryGet("L-ROD", out _))
            {
                AddPart("L-ROD", "100400", "Rod");
                AddPart("L-ROD-1000", "100500", "Rod 1000");
                AddPart("L-ROD-2000", "100600", "Rod 2000");
                // The lengths are given out of order, but AvailableLengths is expected in
                // ascending order.
                LengthBasedItemDataRegistry.Add("L-ROD", "", "", "", new Dictionary<double, IEnumerable<string>>
                {
                    { 2000.0, new[] { "L-ROD-2000" } },
                    { 1000.0, new[] { "L-ROD-1000" } },
                });
            }

            var rod = LengthBasedItemDataRegistry.ViaName.Get("/DRAVARIX/L-ROD");

            Assert.Equal(new[] { 1000.0, 2000.0 }, rod.AvailableLengths);
            // A length takes the smallest order length at or above it: 800 and 1000 give 1000, and
            // 1001 gives 2000. 2500 is above every order length and falls back to the rod's own
            // part.
            Assert.Equal(expected, Texts(rod.GetDescriptions(actualLength)).Single());
        }
    }
}
