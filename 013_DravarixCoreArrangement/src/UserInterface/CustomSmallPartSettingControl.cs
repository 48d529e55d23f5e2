/*
 * Shows and edits one CustomSmallPartSetting at a time, chosen from the parts of a
 * SmallPartCategory. SelectCategory fills the drop-down and picks the category's first part, and
 * committing another drop-down choice swaps CurrentSetting. Each field's handler writes its value
 * straight into CurrentSetting, most through ExecuteAndRefresh and the item number and weight
 * through ExecuteWithoutRefreshAndWithoutBlock. LastChangeWasUpper is reset on every selection and
 * decides which of the two lengths a total-length entry rewrites.
 */
using Dravarix.Base.Addin.WindowsForms;
using System;
using System.Windows.Forms;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using System.Linq;
using Dravarix.Base.Utils;
using Dravarix.Base.Addin.UserInterface;

namespace Dravarix.Core.Arrangement.UserInterface
{
    public partial class CustomSmallPartSettingControl : DravarixUserControl
    {

        public CustomSmallPartSettingControl()
        {
            InitializeComponent();

            if (this.InDesignMode())
                return;
            
            // Runs only outside the designer and opens on the registry's first category, so
            // Categories must not be empty or First throws.
            this.ExecuteAndRefresh(() => SelectCategory(SmallPartsRegistry.Categories.First()));
        }

        private CustomSmallPartSetting CurrentSetting { get; set; }

        /// <summary>
        /// True when the upper length was edited last, and also right after any new selection.
        /// </summary>
        private bool LastChangeWasUpper { get; set; }

        public override void RefreshControl()
        {
            Description.Text = CurrentSetting.Description;
            ItemNumber.Text = CurrentSetting.ItemNumber;
            Weight.Value = (decimal)CurrentSetting.Weight;
            UpperLength.SetValue(CurrentSetting.UpperLength);
            LowerLength.SetValue(CurrentSetting.LowerLength);
            // The total is never stored; it is always upper plus lower, so 120 and 80 show 200.
            TotalLength.SetValue(CurrentSetting.UpperLength + CurrentSetting.LowerLength);
            Number.RefreshItems();
        }

        private void Number_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.ExecuteAndRefresh(() => SelectSetting(Number.SelectedItem as CustomSmallPartSetting));
        }

        public void SelectCategory(SmallPartCategory category)
        {
            Number.Items.Clear();
            Number.Items.AddRange(category.CustomSmallParts.ToArray());
            // Sizes the drop-down list to its widest part text; Max and First throw if the
            // category has no parts.
            Number.DropDownWidth = category.CustomSmallParts.Select(p => TextRenderer.MeasureText(p.ToString(), Number.Font).Width).Max();
            Number.SelectedItem = category.CustomSmallParts.First();
            // Setting SelectedItem in code does not raise SelectionChangeCommitted, so the setting
            // is selected here directly.
            SelectSetting(category.CustomSmallParts.First());
        }

        private void SelectSetting(CustomSmallPartSetting setting)
        {
            CurrentSetting = setting;
            LastChangeWasUpper = true;
        }

        private void Description_TextChanged(object sender, EventArgs e)
        {
            this.ExecuteAndRefresh(() => CurrentSetting.Description = Description.Text);
        }

        private void ItemNumber_TextChanged(object sender, EventArgs e)
        {
            this.ExecuteWithoutRefreshAndWithoutBlock(() => CurrentSetting.ItemNumber = ItemNumber.Text);
        }

        private void Weight_ValueChanged(object sender, EventArgs e)
        {
            this.ExecuteWithoutRefreshAndWithoutBlock(() => CurrentSetting.Weight = (double)Weight.Value);
        }

        private void TotalLength_ValidValueChangeConfirmed(object sender, EventArgs e)
        {
            this.ExecuteAndRefresh(() =>
            {
                // Keeps the last-edited length and gives the rest of the total to the other: with
                // upper 120 edited last and a total of 250, lower becomes 130, rounded to a whole
                // number.
                if (LastChangeWasUpper) CurrentSetting.LowerLength = (TotalLength.Value - CurrentSetting.UpperLength).ToRoundedInt();
                else CurrentSetting.UpperLength = (TotalLength.Value - CurrentSetting.LowerLength).ToRoundedInt();
            });
        }

        private void UpperLength_ValidValueChangeConfirmed(object sender, EventArgs e)
        {
            this.ExecuteAndRefresh(() =>
            {
                CurrentSetting.UpperLength = UpperLength.Value.ToRoundedInt();
                LastChangeWasUpper = true;
            });
        }

        private void LowerLength_ValidValueChangeConfirmed(object sender, EventArgs e)
        {
            this.ExecuteAndRefresh(() =>
            {
                CurrentSetting.LowerLength = LowerLength.Value.ToRoundedInt();
                // Marks the lower length as edited last, so the next total entry changes the upper
                // length instead.
                LastChangeWasUpper = false;
            });
        }
    }
}
