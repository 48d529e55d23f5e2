/*
 * Builds, in the stubbed host, a support with a framework and a clamp fitting whose catalogue
 * component is registered as a part, then checks three consumers: the description and weight
 * pseudo-attributes that DescriptionManagement loads, ElementDescriptionProvider's full text for a
 * rod and a section, and SupportElementCollector's rows. Each test calls Clamp first, which sets
 * the global project, catalogue functions and database numbers the start-up would. Part
 * registrations persist between tests, so they are added only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Aveva.Core.Database;
using Dravarix.Base.Addin;
using Current = Dravarix.Base.Addin.Elements.Current;
using CurrentElementEventArgs = Dravarix.Base.Addin.Elements.CurrentElementEventArgs;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Catalog.Listing.Description;
using Dravarix.Core.App;
using Dravarix.Core.Attributes.Udas.Definitions;
using Dravarix.Core.Data;
using Dravarix.Core.Elements;
using Dravarix.Core.Events;
using Dravarix.Core.Interop.Common;
using Dravarix.Core.Hierarchy;
using Dravarix.Core.Listing;
using Dravarix.Core.Listing.Collectors;
using Dravarix.Core.Listing.Description;
using Dravarix.Core.Listing.Tabulation;
using Dravarix.Tests.Core;
using Stubs.Aveva;
using Xunit;

namespace Dravarix.Tests.Listing
{
    /// <summary>
    ///     A pipe clamp of the add-in's catalogue in a support's framework, described and
    ///     collected as the add-in does behind the licence check.
    /// </summary>
    public class DescriptionAndCollectorTests : IDisposable
    {
        /// <summary>
        ///     DescriptionManagement.Load tracks the current element for the status bar from then on; the tests after
        ///     these run without it, as before the start-up.
        /// </summary>
        public void Dispose()
        {
            // Rebuilds delegates to StatusBarDescriptions' private static handlers by name;
            // delegates to the same static method compare equal, so removing them undoes Load's
            // subscriptions. A renamed handler makes GetMethod return null and CreateDelegate
            // throw.
            Delegate Handler<T>(string name) => Delegate.CreateDelegate(typeof(EventHandler<T>),
                typeof(StatusBarDescriptions).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static));
            Current.ElementChanged -= (EventHandler<CurrentElementEventArgs>)Handler<CurrentElementEventArgs>("Element_CurrentElementChanged");
            DatabaseEvents.UserChanges -= (EventHandler<DbUserChangesEventArgs>)Handler<DbUserChangesEventArgs>("DatabaseEvents_UserChanges");
        }

        /// <summary>
        /// Nothing is overridden, so the collector sees ReportConfig's own behaviour with only
        /// Language set.
        /// </summary>
        private class Config : ReportConfig
        {
        }

        /// <summary>
        /// Registers a part with only an Addin item number and an English text; the other strings
        /// and numbers are left empty or zero.
        /// </summary>
        private static void AddPart(string dravarixId, string itemNumber, string english, double weight) =>
            PartData.Add(dravarixId, "", "", PartDescriptionType.Normal, weight, 0.0, 0.0,
                         new Dictionary<ItemNumberType, string> { { ItemNumberType.Addin, itemNumber } },
                         new Dictionary<DravarixLanguage, string> { { DravarixLanguage.English, english } });

        /// <summary>The support's clamp, with the catalogue functions and description provider the start-up sets.</summary>
        private static IElement Clamp()
        {
            // The static project and catalogue configuration are set on each call, since other
            // tests set them too.
            AddinConfiguration.Project = new PartsListWriterTests.Project();
            var zone = CoreProject.OpenWithZone("dravarix-listing-descriptions");
            var catalogue = HostProject.AddDatabase(15183, DbType.CATA, "DRALAVIK/CATA");
            var component = HostProject.Create(catalogue, DbElementTypeInstance.SPCOMPONENT, "/LIS/CAT/LstClamp");
            // Private start-up steps run by reflection: the catalogue functions are initialized,
            // and the add-in's database numbers become the catalogue's 15183 added above.
            typeof(AvevaCatalog).GetMethod("InitializeCatalogFunctions", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            typeof(AvevaAddin).GetProperty("DatabaseNumbers", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new[] { 15183 });
            HostProject.DefineAttribute(":lisAddItems");
            HierarchySettings.Initialize(HierarchyConfigs.GetFor(SupportMode.RodList, ShapeMode.SingleShape, AttaMode.None));
            CatalogConfiguration.DescriptionProvider = new ElementDescriptionProvider();
            // The registry keeps its entries between tests, so the clamp part is registered on the
            // first call only; its key LstClamp matches the last part of the component's name.
            if (!ItemDataRegistry.ViaDravarixId.TryGet("LstClamp", out _))
            {
                AddPart("LST-CLAMP", "200100", "Pipe clamp", 1.5);
                ItemDataRegistry.Add("LstClamp", "", "", "", "LST-CLAMP");
            }

            // Zone, support, framework, fitting: the fitting's SPRE points at the catalogue
            // component, which ties it to the registered part.
            var support = HostProject.Create(zone, DbElementTypeInstance.SUPPORT, "/LstSupport");
            var framework = HostProject.Create(support, DbElementTypeInstance.FRMWORK, "/LstFramework");
            return AvevaElementFactory.GetOrNull(
                HostProject.Create(framework, DbElementTypeInstance.FITTING, "/LstClamp1", (DbAttributeInstance.SPRE, component)));
        }

        [Fact]
        public void TheDescriptionAndWeightPseudoAttributesAnswerForAnElement()
        {
            var clamp = Clamp();
            var udas = DescriptionUdas.Instance;
            // All four description attributes are defined before Load; only RText and Weight are
            // read back.
            var (rText, weight) = (HostProject.DefineAttribute(udas.RText.Code, true), HostProject.DefineAttribute(udas.Weight.Code, true));
            HostProject.DefineAttribute(udas.SText.Code, true);
            HostProject.DefineAttribute(udas.TText.Code, true);
            // RText is set to English so its text comes from the part's English entry.
            DescriptionSettings.RTextLanguage.Value = DravarixLanguage.English.ToString();

            DescriptionManagement.Load();
            DescriptionManagement.LoadWeightCalculation();

            // Worked example: the clamp part was registered as "Pipe clamp" with item number
            // 200100, giving "Pipe clamp (200100)"; its weight 1.5 comes back unchanged.
            Assert.Equal("Pipe clamp (200100)", clamp.DbElement.GetString(rText));
            Assert.Equal(1.5, clamp.DbElement.GetDouble(weight));
        }

        /// <summary>
        ///     A rod as long as its order length shows no length in its text; a section names each of its parts.
        /// </summary>
        [Fact]
        public void RodAndSectionDescriptionsTellTheirOwnLengthAndParts()
        {
            var clamp = Clamp().DbElement;
            // New elements go under the clamp's framework, and their components under the owner of
            // the clamp's component.
            var (framework, catalogue) = (clamp.Owner, clamp.GetElement(DbAttributeInstance.SPRE).Owner);
            // Guarded like Clamp's registration, as these registries also keep their entries
            // between tests.
            if (!LengthBasedItemDataRegistry.ViaDravarixId.TryGet("LstRod", out _))
            {
                // The rod's text carries the length placeholder and its part is keyed by length
                // 1000; the section lists two parts.
                AddPart("LST-ROD", "200200", "Rod" + LengthBasedDescription.LENGTH_PLACEHOLDER, 0.5);
                LengthBasedItemDataRegistry.Add("LstRod", "", "", "", new Dictionary<double, IEnumerable<string>> { [1000] = new[] { "LST-ROD" } });
                AddPart("LST-PLATE", "200300", "Plate", 2.0);
                AddPart("LST-BOLT", "200301", "Bolt", 0.1);
                ItemDataRegistry.Add("LstSection", "", "", "", "LST-PLATE", "LST-BOLT");
            }

            // Creates an unnamed element of the given type under the framework, with the given
            // attributes plus an SPRE to a new component, and asks a fresh provider for its
            // English text with original item numbers and installation weight.
            string Describe(DbElementType type, string component, params (DbAttribute, object)[] values) =>
                new ElementDescriptionProvider().GetFullContentFor(AvevaElementFactory.GetOrNull(HostProject.Create(framework, type, null,
                        values.Append((DbAttributeInstance.SPRE, HostProject.Create(catalogue, DbElementTypeInstance.SPCOMPONENT, component))).ToArray())),
                    DravarixLanguage.English, ItemNumberMode.Original, WeightMode.Installation);

            // Worked example: ITLE 1000 equals the 1000 the rod part is keyed by, so the
            // placeholder adds nothing and the text is "Rod (200200)".
            Assert.Equal("Rod (200200)", Describe(DbElementTypeInstance.TUBING, "/LIS/CAT/LstRod", (DbAttributeInstance.ITLE, 1000.0)));
            // The section's two parts appear in registration order, each with its item number,
            // joined by ", ".
            Assert.Equal("Plate (200300), Bolt (200301)", Describe(DbElementTypeInstance.SCTN, "/LIS/CAT/LstSection"));
        }

        [Fact]
        public void ASupportElementCollectorCollectsTheRowsOfASupportsParts()
        {
            var clamp = Clamp();
            var config = new Config { Language = DravarixLanguage.English };

            // The support is found by name, so Clamp must have created /LstSupport; the collector
            // reaches the clamp from it.
            var rows = new SupportElementCollector(config).GetDatas(new[] { ElementFactory.GetOrNull("/LstSupport") });

            var row = Assert.Single(rows);
            // One row for the clamp, with its registered item number, English text and weight,
            // Steelwork as source and the support's full name.
            Assert.Equal(("200100", "Pipe clamp", 1.5), (row.ItemNumber, row.Description, row.Weight));
            Assert.Equal((clamp, Source.Steelwork, "/LstSupport", DataType.Detail), (row.Element, row.Source, row.SupportName, row.Type));
        }
    }
}
