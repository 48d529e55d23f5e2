/*
 * A settings panel with one row per description slot, each row holding a language combo, an
 * item-number combo and a default radio button. The constructor fills the combos with all
 * languages and item-number modes. RefreshControl then selects the entries that match the stored
 * settings and checks the default slot's button. Every combo or button change writes back to
 * DescriptionSettings inside ExecuteAndRefresh.
 */
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Listing.Description;
using Dravarix.Base.Utils;
using System;
using System.Linq;

namespace Dravarix.Core.Listing.Description
{
    public partial class DescriptionSettingsControl : DravarixUserControl, ISettingControl
    {
        public DescriptionSettingsControl()
        {
            this.InitializeComponent();

            // In the designer only the layout is built, and the lists are left empty.
            if (this.InDesignMode())
            {
                return;
            }

            // The items must be present before RefreshControl selects them, because it assigns
            // SelectedItem from these same LanguageItem.All and ItemNumberModeItem.All lists.
            this.ExecuteAndRefresh(() =>
            {
                this.RTextLangCombo.Items.AddRange(LanguageItem.All);
                this.STextLangCombo.Items.AddRange(LanguageItem.All);
                this.TTextLangCombo.Items.AddRange(LanguageItem.All);

                this.RTextItemNumberCombo.Items.AddRange(ItemNumberModeItem.All);
                this.STextItemNumberCombo.Items.AddRange(ItemNumberModeItem.All);
                this.TTextItemNumberCombo.Items.AddRange(ItemNumberModeItem.All);
            });
        }

        public override void RefreshControl()
        {
            // First throws InvalidOperationException when no entry in the list matches the stored
            // language or item-number mode.
            this.RTextLangCombo.SelectedItem = LanguageItem.All.First(l => l.Language == DescriptionSettings.GetSdTextSetting(TextType.R).Language);
            this.STextLangCombo.SelectedItem = LanguageItem.All.First(l => l.Language == DescriptionSettings.GetSdTextSetting(TextType.S).Language);
            this.TTextLangCombo.SelectedItem = LanguageItem.All.First(l => l.Language == DescriptionSettings.GetSdTextSetting(TextType.T).Language);

            this.RTextItemNumberCombo.SelectedItem = ItemNumberModeItem.All.First(n => n.ItemNumberMode == DescriptionSettings.GetSdTextSetting(TextType.R).ItemNumberMode);
            this.STextItemNumberCombo.SelectedItem = ItemNumberModeItem.All.First(n => n.ItemNumberMode == DescriptionSettings.GetSdTextSetting(TextType.S).ItemNumberMode);
            this.TTextItemNumberCombo.SelectedItem = ItemNumberModeItem.All.First(n => n.ItemNumberMode == DescriptionSettings.GetSdTextSetting(TextType.T).ItemNumberMode);

            // Stored as an int. R, S and T each check exactly one of the three buttons; any other
            // value leaves all three unchecked.
            var defaultTextType = (TextType)DescriptionSettings.DefaultTextType.Value;

            this.RTextDefault.Checked = defaultTextType == TextType.R;
            this.STextDefault.Checked = defaultTextType == TextType.S;
            this.TTextDefault.Checked = defaultTextType == TextType.T;
        }

        /// <summary>
        /// All six combos share this handler, and the sender decides which row is updated. The
        /// row's whole setting is rebuilt from both of its combos, so a language change also
        /// rewrites that row's item-number mode from its combo. Both combos of that row therefore
        /// need a selection when the event fires.
        /// </summary>
        private void DescriptionCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ExecuteAndRefresh(() =>
            {
                if (sender.Equals(this.RTextLangCombo) || sender.Equals(this.RTextItemNumberCombo))
                {
                    DescriptionSettings.SetSdTextSetting(
                        new SdTextSetting(
                        textType: TextType.R,
                        ((LanguageItem)this.RTextLangCombo.SelectedItem).Language,
                        ((ItemNumberModeItem)this.RTextItemNumberCombo.SelectedItem).ItemNumberMode));
                }

                if (sender.Equals(this.STextLangCombo) || sender.Equals(this.STextItemNumberCombo))
                {
                    DescriptionSettings.SetSdTextSetting(
                        new SdTextSetting(
                            textType: TextType.S,
                            ((LanguageItem)this.STextLangCombo.SelectedItem).Language,
                            ((ItemNumberModeItem)this.STextItemNumberCombo.SelectedItem).ItemNumberMode));
                }

                if (sender.Equals(this.TTextLangCombo) || sender.Equals(this.TTextItemNumberCombo))
                {
                    DescriptionSettings.SetSdTextSetting(
                        new SdTextSetting(
                            textType: TextType.T,
                            ((LanguageItem)this.TTextLangCombo.SelectedItem).Language,
                            ((ItemNumberModeItem)this.TTextItemNumberCombo.SelectedItem).ItemNumberMode));
                }
            });
        }

        /// <summary>
        /// The three buttons share one group box, so checking one unchecks the others, and
        /// CheckedChanged fires on both buttons. The handler ignores the sender and stores
        /// whichever button is now checked, so both firings save the same slot. If no button is
        /// checked, the stored default stays unchanged.
        /// </summary>
        private void DefaultDescription_CheckedChanged(object sender, EventArgs e)
        {
            this.ExecuteAndRefresh(() =>
            {
                if (this.RTextDefault.Checked)
                {
                    DescriptionSettings.DefaultTextType.Value = (int)TextType.R;
                }

                if (this.STextDefault.Checked)
                {
                    DescriptionSettings.DefaultTextType.Value = (int)TextType.S;
                }

                if (this.TTextDefault.Checked)
                {
                    DescriptionSettings.DefaultTextType.Value = (int)TextType.T;
                }
            });
        }
    }
}
