/*
 * Drives the arrangement start-up against a stubbed host project and checks what it leaves behind:
 * the profile and P-line hooks in the catalogue configuration, the namer presettings and the
 * automatic namer, a beam profile read from a catalogue section, attachment names, and the naming
 * panel. Each test first calls StartAsLisAddin, which opens a project with a zone and runs the
 * start-up steps in a fixed order, then builds the elements it needs inside that zone. The field
 * captures the platform resource manager when the instance is constructed, and Dispose puts it
 * back, because the catalogue functions replace it.
 */
using System;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Dravarix.Base.Addin;
using System.Reflection;
using Aveva.Core.Database;
using Dravarix.Base.Addin.Naming;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Core.Arrangement.Catalog;
using Dravarix.Core.Arrangement.Naming;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Data;
using Dravarix.Core.Elements;
using Dravarix.Core.Hierarchy;
using Dravarix.Tests.Core;
using Stubs.Aveva;
using Xunit;

namespace Dravarix.Tests.Arrangement
{
    public class CatalogLoaderTests : IDisposable
    {
        /// <summary>
        ///     The catalogue functions point the platform resources at Dravarix.Core's, which has no resources file yet:
        ///     the screens' tests after these read the ones they had.
        /// </summary>
        private readonly ResourceManager _platformResources = AddinConfiguration.PlatformResourceManager;

        /// <summary>
        /// xUnit builds one instance per test and disposes it afterwards, so every test's change to
        /// the resource manager is undone before the next test runs.
        /// </summary>
        public void Dispose() => AddinConfiguration.PlatformResourceManager = _platformResources;

        /// <summary>
        ///     The start-up's steps behind the licence check as LisAddin.Startup takes them: the catalogue functions
        ///     (AvevaAddin's start), the construction udas off, the loader twice, the
        ///     hierarchy it sets.
        /// </summary>
        private static DbElement StartAsLisAddin()
        {
            var zone = CoreProject.OpenWithZone("dravarix-arrangement-tests");
            // InitializeCatalogFunctions is non-public and static, so it is found by reflection
            // and invoked with a null target; if the method is renamed, GetMethod returns null and
            // the Invoke call throws.
            typeof(AvevaCatalog).GetMethod("InitializeCatalogFunctions", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            ConstructionUdas.DisableConstructionUdas = true;
            // Called twice because the start-up calls it twice; the first test expects four new
            // presetting captions afterwards, two from each call.
            AvevaCatalogLoader.Startup(null);
            AvevaCatalogLoader.Startup(null);
            HierarchySettings.Initialize(HierarchyConfigs.GetFor(SupportMode.RodList, ShapeMode.SingleShape, AttaMode.None));
            return zone;
        }

        [Fact]
        public void StartupTwiceSetsTheProfileAndPLineFunctionsAndRegistersThePresettingsEachTime()
        {
            // Both hooks are cleared first, so the asserts below can only pass if this start-up
            // set them, not an earlier test in the same process.
            CatalogConfiguration.AddAndGetProfileOrNull = null;
            CatalogConfiguration.PLineResolver = null;
            // Presettings build up in a shared list across tests, so only the entries added after
            // this count are compared.
            var before = CoreNamerPresettings.All.Count;

            StartAsLisAddin();

            Assert.NotNull(CatalogConfiguration.AddAndGetProfileOrNull);
            Assert.Same(AvevaPLineResolver.Instance, CatalogConfiguration.PLineResolver);
            // The two captions per Startup call appear in call order: two calls give Simple,
            // Scripted, Simple, Scripted.
            Assert.Equal(new[] { "Simple Example", "Scripted Example", "Simple Example", "Scripted Example" },
                CoreNamerPresettings.All.Skip(before).Select(p => p.Caption));
            var namer = Assert.IsType<CoreNamer>(Namer.AutoNamer);
            // Assert.Equal compares the keys in their enumeration order, so the namer must hold
            // exactly these three element types in this sequence.
            Assert.Equal(new[] { NamingElementType.Support, NamingElementType.MainAtta, NamingElementType.SubAtta }, namer.Namers.Keys);
        }

        /// <summary>
        ///     A section of a catalogue BEAM registers as a beam profile by the P-line names of its profile's P-line set.
        /// </summary>
        [Fact]
        public void ABeamSectionRegistersAsABeamProfileByItsProfilesPLines()
        {
            var zone = StartAsLisAddin();
            // The start-up's distance converter (AvevaConfiguration.Initialize), which the profile's states format with.
            AddinConfiguration.DistanceConverter = new Dravarix.Core.Converter.AvevaDistanceConverter();
            var catalogue = HostProject.AddDatabase(13, DbType.CATA, "TEAM/CATA");
            var plines = HostProject.Create(catalogue, DbElementTypeInstance.PTSSET, "/T13/HEA100-PL");
            // The P-lines carry only their keys and no offsets; the profile type is expected to
            // come from this key set alone.
            foreach (var key in new[] { "NA", "TOS", "BOS", "NAL", "NAR", "NALO", "NARO" })
                HostProject.Create(plines, DbElementTypeInstance.PLINE, null, (DbAttributeInstance.PKEY, key));
            // The section reaches this profile through SPRE to the SPCOMPONENT, then CATR to the
            // profile, whose PSTR names the P-line set and whose GTYP is BEAM.
            var profile = HostProject.Create(catalogue, DbElementTypeInstance.SPRFILE, "/T13/HEA100-P",
                (DbAttributeInstance.PSTR, plines), (DbAttributeInstance.GTYP, "BEAM"));
            var spco = HostProject.Create(catalogue, DbElementTypeInstance.SPCOMPONENT, "/T13/HEA100", (DbAttributeInstance.CATR, profile));
            // The section is placed under a framework inside a structure in the zone, so it has a
            // real owner chain like a modelled section.
            var frame = HostProject.Create(HostProject.Create(zone, DbElementTypeInstance.STRUCTURE), DbElementTypeInstance.FRMWORK);
            var section = HostProject.Create(frame, DbElementTypeInstance.SCTN, "/T13/S", (DbAttributeInstance.SPRE, spco));

            // The hook is called directly, as the catalogue would call it; the cast relies on the
            // element factory returning the SCTN as an add-in section element.
            var normProfile = CatalogConfiguration.AddAndGetProfileOrNull((IAddinSectionElement)AvevaElementFactory.GetOrNull(section));

            Assert.Equal(NormProfileType.UBeam, normProfile.NormProfileType);
        }

        [Fact]
        public void AMainAttachmentGetsTheFirstFreeNameOfItsPresettingAndATakenNameIsSkipped()
        {
            var zone = StartAsLisAddin();
            // The project's attachment uda that names an explicit support (the add-in's uda definitions).
            HostProject.DefineAttribute(":lisExplicitSupport", false, DbElementTypeInstance.ATTACHMENT);
            var pipe = HostProject.Create(zone, DbElementTypeInstance.PIPE, "/P100");
            var branch = HostProject.Create(pipe, DbElementTypeInstance.BRANCH, "/P100/B1");
            // This element takes the name /no-support/A1, so the namer has to skip it: the
            // attachment has no support, the prefix {Support}/A gives /no-support/A, and 2 is the
            // first free number.
            HostProject.Create(zone, DbElementTypeInstance.PIPE, "/no-support/A1");
            var atta = AvevaElementFactory.GetOrNull(HostProject.Create(branch, DbElementTypeInstance.ATTACHMENT));

            Assert.True(Namer.TryName(atta, false));

            Assert.Equal("/no-support/A2", atta.Name);
            // A name made while the support was missing is named again later.
            Assert.True(Namer.NeedsRenaming(atta));
        }
        [Fact]
        public void TheNamingPanelShowsTheNamersSettingsAndAnEditedPrefixNamesTheNextAttachment()
        {
            var zone = StartAsLisAddin();
            HostProject.DefineAttribute(":lisExplicitSupport", false, DbElementTypeInstance.ATTACHMENT);
            var branch = HostProject.Create(HostProject.Create(zone, DbElementTypeInstance.PIPE, "/P200"), DbElementTypeInstance.BRANCH, "/P200/B1");
            using (var form = new Form())
            {
                var panel = new CoreNamerControl();
                form.Controls.Add(panel);
                form.Show();
                // Controls.Find searches all descendants, and Single fails the test if the name is
                // missing or used twice.
                var mainAtta = panel.Controls.Find("MainAttaNaming", true).Single();
                var prefix = (TextBox)mainAtta.Controls.Find("Prefix", true).Single();
                // Before any edit, the box shows the main-attachment prefix of the default
                // presetting.
                Assert.Equal("{Support}/A", prefix.Text);
                Assert.Equal("Load Scripted Example", panel.Controls.Find("LoadExample2", true).Single().Text);

                // Only the text box is changed, with no save call, so the next attachment shows
                // whether the namer reads the edit straight away.
                prefix.Text = "/SHOE-";
                var atta = AvevaElementFactory.GetOrNull(HostProject.Create(branch, DbElementTypeInstance.ATTACHMENT));
                Assert.True(Namer.TryName(atta, false));
                // The new prefix plus the first free number: no element holds /SHOE-1 yet, so the
                // attachment takes 1.
                Assert.Equal("/SHOE-1", atta.Name);

                ((Button)panel.Controls.Find("LoadExample1", true).Single()).PerformClick();
                // Loading the first example writes its prefix back into the box and replaces the
                // edited one.
                Assert.Equal("{Support}/A", prefix.Text);
                form.Close();
            }
        }
    }
}
