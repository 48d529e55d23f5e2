/*
 * Tests the small-part settings screens against a single anchor category held in a static
 * property, so every test in the class edits the same category and has to put back the values it
 * changed. CreateAnchors installs a blueprint function if none is set, allows custom small parts,
 * and registers one custom part description per settings slot before it adds the category with two
 * anchor parts. Each test builds a control, shows it on a form through Shown, finds child controls
 * by name with Find, and drives them by clicking buttons or by invoking their protected event
 * methods through Raise.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.UserInterface.TextBoxes;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Core.Arrangement.UserInterface;
using Dravarix.Tests.BaseCatalog;
using Xunit;

namespace Dravarix.Tests.Arrangement
{
    [Collection("006 Addin")]
    public class SmallPartScreensTests
    {
        /// <summary>
        ///     The catalogue's anchor category, set up as the catalogue data would: one part and six custom parts.
        /// </summary>
        private static SmallPartCategory Anchors { get; } = CreateAnchors();

        private static SmallPartCategory CreateAnchors()
        {
            // The null-coalescing assignment keeps a blueprint function that an earlier test
            // installed; the fallback only builds ids under /DRAVARIX/.
            CatalogConfiguration.GetBlueprint = CatalogConfiguration.GetBlueprint ?? (dravarixId => new BaseBlueprint("/DRAVARIX/" + dravarixId));
            CatalogFeatures.AllowCustomSmallParts = true;
            // The loop runs from 1 up to MaxSettingsPerCategory inclusive, so there is one
            // description per slot, each named CustomAnchorM12 followed by its number.
            for (var number = 1; number <= SmallPartsRegistry.MaxSettingsPerCategory; number++)
            {
                PartDataSource.Register(new CustomSmallPartPartDescription("CustomAnchorM12" + number));
            }

            // Two parts are available: the tests select index 1, AnchorM12x120, and then restore
            // the id of index 0.
            return SmallPartsRegistry.Add("AnchorM12", "M12 anchors", "Anchor M12",
                new ISmallPartData[] { new SmallPartData("AnchorM12x100", 12, 100, 60), new SmallPartData("AnchorM12x120", 12, 120, 60) });
        }

        public SmallPartScreensTests()
        {
            // xUnit constructs the class once per test, so every test gets a fresh millimetre
            // converter; the custom part's lengths are typed as plain millimetre numbers.
            AddinConfiguration.DistanceConverter = new Millimetres();
        }

        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>
        /// The method is looked up by name and by the exact runtime type of args, so a KeyEventArgs
        /// needs an overload taking KeyEventArgs; if no match is found, GetMethod returns null and
        /// Invoke throws.
        /// </summary>
        private static void Raise(Control control, string onEvent, EventArgs args) =>
            control.GetType().GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)
                .Invoke(control, new object[] { args });

        private static void Shown(Control control, Action<Control> act)
        {
            using (var form = new Form())
            {
                form.Controls.Add(control);
                // A control reports Visible as true only while its parent is shown, so the form
                // must be shown before the rank checks; the using block disposes the form even
                // when an assertion inside act throws.
                form.Show();
                act(control);
                form.Close();
            }
        }

        [Fact]
        public void TheCategoryPanelShowsTheActiveRanksAndAddActivatesTheNextSlot()
        {
            Shown(new SmallPartsSettingControl(), control =>
            {
                var panel = (SmallPartsSettingControl)control;
                panel.SetCategory(Anchors);
                panel.Refresh(true);
                var rank1 = Find<SmallPartSettingControl>(panel, "Rank1");

                // At the start only the first slot is active, so Rank2 is hidden and Rank1 shows
                // the default caption.
                Assert.True(rank1.Visible);
                Assert.False(Find<SmallPartSettingControl>(panel, "Rank2").Visible);
                Assert.Equal("Default", Find<TextBox>(rank1, "Caption").Text);

                // Add activates the next inactive slot, which here is index 1, and makes its rank
                // visible.
                Find<Button>(panel, "Add").PerformClick();

                Assert.True(Anchors.ConfiguredSmallParts[1].Active.Value);
                Assert.True(Find<SmallPartSettingControl>(panel, "Rank2").Visible);
                // This is reset because Anchors is shared by every test in the class.
                Anchors.ConfiguredSmallParts[1].Active.Value = false;
            });
        }

        [Fact]
        public void ARankWritesItsCaptionAndPartAndMovesByCopyingTheSettings()
        {
            Shown(new SmallPartsSettingControl(), control =>
            {
                var panel = (SmallPartsSettingControl)control;
                panel.SetCategory(Anchors);
                var rank1 = Find<SmallPartSettingControl>(panel, "Rank1");
                var first = Anchors.ConfiguredSmallParts[0];
                var second = Anchors.ConfiguredSmallParts[1];
                // The second slot is activated before Refresh, so Rank2 is shown and MoveDown has
                // a slot to swap with.
                second.Active.Value = true;
                second.UserCaption.Value = "Second";
                panel.Refresh(true);

                Find<TextBox>(rank1, "Caption").Text = "Mine";
                var parts = Find<ComboBox>(rank1, "AvailableParts");
                parts.SelectedItem = Anchors.AvailableSmallParts[1];
                // Setting SelectedItem from code does not raise SelectionChangeCommitted, so the
                // handler is invoked directly to commit the chosen part.
                Raise(parts, "OnSelectionChangeCommitted", EventArgs.Empty);

                Assert.Equal("Mine", first.UserCaption.Value);
                Assert.Equal("AnchorM12x120", first.DravarixId.Value);

                // MoveDown keeps the two slot objects in place and swaps their values: afterwards
                // first holds Second and second holds Mine and the x120 part.
                Find<Button>(rank1, "MoveDown").PerformClick();

                Assert.Equal(new[] { "Second", "Mine" }, new[] { first.UserCaption.Value, second.UserCaption.Value });
                Assert.Equal("AnchorM12x120", second.DravarixId.Value);
                // These lines restore the shared category to its starting values for the other
                // tests.
                first.UserCaption.Value = "Default";
                first.DravarixId.Value = "AnchorM12x100";
                second.Active.Value = false;
            });
        }

        [Fact]
        public void TheCustomPartPanelEditsTheFirstCustomPartAndATotalLengthRewritesTheOtherLength()
        {
            Shown(new CustomSmallPartSettingControl(), panel =>
            {
                // The control edits the category's first custom part, as the description check
                // below shows.
                var custom = Anchors.CustomSmallParts[0];

                Assert.Equal(custom.Description, Find<TextBox>(panel, "Description").Text);

                Find<TextBox>(panel, "Description").Text = "Chemical anchor";
                var upper = Find<DistanceTextBox>(panel, "UpperLength");
                upper.Text = "40";
                // A key-up of Return is what commits a typed distance, so each length is typed and
                // then committed.
                Raise(upper, "OnKeyUp", new KeyEventArgs(Keys.Return));
                var total = Find<DistanceTextBox>(panel, "TotalLength");
                total.Text = "150";
                // The total length sets the lower length to the difference: with an upper length
                // of 40 and a total of 150, the lower length becomes 150 − 40 = 110.
                Raise(total, "OnKeyUp", new KeyEventArgs(Keys.Return));

                Assert.Equal("Chemical anchor", custom.Description);
                Assert.Equal(new[] { 40, 110 }, new[] { custom.UpperLength, custom.LowerLength });
            });
        }
    }
}
