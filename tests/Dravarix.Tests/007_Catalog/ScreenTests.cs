/*
 * Each test builds its controls on a form that Shown opens and closes, then changes a filter or
 * setting and reads what the combo box lists. ConnectedPackageList puts the filters on a panel and
 * connects that panel to a provider linked to a PackageComboBox. It fills the provider from the
 * clamp-or-weld chain, so the combo lists only the packages that the filters' states fulfil.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Settings;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.UserInterface;
using Dravarix.Base.Catalog.UserInterface.DetailProviders;
using Xunit;

namespace Dravarix.Tests.BaseCatalog
{
    /// <summary>
    ///     007's controls on a shown form: the filters and the checked list give their states to the package
    ///     list they are connected to; the profile list offers the profiles their settings allow.
    /// </summary>
    [Collection("007 Catalog")]
    public class ScreenTests
    {
        public ScreenTests() => Millimetres.UseForCatalog();

        private static void Shown(Action<Form> act)
        {
            using (var form = new Form())
            {
                // Shown before act runs, so the controls each test adds go onto a visible form.
                form.Show();
                act(form);
                form.Close();
            }
        }

        /// <summary>Start, then a clamp that demands the need or a weld that does not, then the end.</summary>
        private static StartBrick ClampOrWeld(IRequirable need)
        {
            var start = new StartBrick("Start");
            var clamp = new HelperBrick("Clamp");
            var weld = new HelperBrick("Weld");
            var end = new EndBrick("End");
            clamp.Demand(need);
            start.AddSuccessor(clamp);
            start.AddSuccessor(weld);
            clamp.AddSuccessor(end);
            weld.AddSuccessor(end);
            return start;
        }

        /// <summary>
        /// Bricks[1] is the clamp or the weld. Sorting makes the assertions independent of the
        /// combo's item order.
        /// </summary>
        private static string[] Listed(ComboBox combo) =>
            combo.Items.Cast<IPackage>().Select(p => p.Bricks[1].Caption).OrderBy(c => c).ToArray();

        private static PackageComboBox ConnectedPackageList(Form form, IBrick start, params Control[] filters)
        {
            var panel = new Panel();
            panel.Controls.AddRange(filters);
            var combo = new PackageComboBox();
            combo.DetailProvider = SteelBrickRowDetailProvider.GetDefaultProvider(combo, 40);
            form.Controls.AddRange(new Control[] { panel, combo });
            var provider = new LinkedFilterablePackageProvider(combo);
            // The provider is connected to the panel that holds the filters, not to each filter on
            // its own.
            FilterStateManager.Connect(provider, panel);
            provider.RefillWith(new[] { start }, SteelPackage.Factory);
            return combo;
        }

        [Theory]
        [InlineData(typeof(FilteringCheckBox))]
        [InlineData(typeof(FilteringRadioButton))]
        public void ThePackageListShowsWhatTheFilterOnItsPanelAllows(Type filterType)
        {
            var clamped = new PresentProperty("Clamped");
            // Created through reflection so that one theory covers both filter types. Property and
            // Checked are set by name for the same reason.
            var filter = (ButtonBase)Activator.CreateInstance(filterType);
            filterType.GetProperty("Property").SetValue(filter, clamped);
            Shown(form =>
            {
                var combo = ConnectedPackageList(form, ClampOrWeld(clamped), filter);
                // The filter takes its caption from the property it was given.
                Assert.Equal("Clamped", filter.Text);
                // Unchecked, the filter leaves Clamped absent, so only the weld row is listed.
                // Checking adds the clamp row and unchecking removes it again.
                Assert.Equal(new[] { "Weld" }, Listed(combo));

                filterType.GetProperty("Checked").SetValue(filter, true);
                Assert.Equal(new[] { "Clamp", "Weld" }, Listed(combo));

                filterType.GetProperty("Checked").SetValue(filter, false);
                Assert.Equal(new[] { "Weld" }, Listed(combo));
            });
        }

        [Fact]
        public void ACheckedListEntityCountsWhenItIsCheckedAndWhatItDemandsIsChecked()
        {
            var steel = new PresentProperty("Steel");
            // Bolted demands Steel, so a checked Bolted entry counts only while the Steel filter
            // is checked.
            var bolted = new DemanderPresentProperty("Bolted");
            bolted.Demand(steel);
            var steelFilter = new FilteringCheckBox { Property = steel };
            var entities = new EntityCheckedListBox();
            Shown(form =>
            {
                form.Controls.Add(steelFilter);
                var combo = ConnectedPackageList(form, ClampOrWeld(bolted), entities);
                // The list's only entry, Bolted, sits at index 0. The assertions expect it to
                // start checked, which is why checking Steel alone brings the clamp row in.
                entities.SetContent(bolted);
                // Links the entity list to the Steel filter, through which it learns whether what
                // Bolted demands is present.
                FilterStateManager.Connect(entities, steelFilter);
                Assert.Equal(new[] { "Weld" }, Listed(combo));

                steelFilter.Checked = true;
                Assert.Equal(new[] { "Clamp", "Weld" }, Listed(combo));

                entities.SetItemChecked(0, false);
                Assert.Equal(new[] { "Weld" }, Listed(combo));
            });
        }

        [Fact]
        public void TheProfileListOffersTheProfilesWhoseSettingIsOn()
        {
            var hea = new AddinProfile("ScreenHea", "HEA");
            var ipe = new AddinProfile("ScreenIpe", "IPE");
            // A caption node in a settings container of its own. Each profile's data gets a node
            // under it that carries its IsEnabled setting.
            var profiles = OptionNodeFactory.GetCaptionNode("ScreenProfiles", new DravarixSettingContainer("Profiles007"), "Profiles");
            var heaNode = profiles.AddProfileDataNode(new ProfileData("ScreenHea100", hea));
            profiles.AddProfileDataNode(new ProfileData("ScreenIpe100", ipe));

            // With HEA's node off, IPE is the only allowed profile, so it is expected as the
            // default.
            heaNode.IsEnabled.Value = false;
            ProfileListContent.Initialize(new[] { hea, ipe });
            Assert.Same(ipe, ProfileListContent.DefaultProfile);
            // Initialised again, this time with IPE passed as the second argument, before the
            // combo reads the content.
            ProfileListContent.Initialize(new[] { hea, ipe }, ipe);
            Shown(form =>
            {
                var combo = new ProfileComboBox();
                form.Controls.Add(combo);
                combo.Initialize();

                // Only IPE is offered, and it is the selected item.
                Assert.Equal(new object[] { ipe }, combo.Items.Cast<object>());
                Assert.Same(ipe, combo.SelectedItem);
            });
        }
    }
}
