/*
 * Checks that the language combo boxes mirror the description settings both ways: the S text combo
 * starts on the stored S language, and choosing German for R text sets both the R text setting and
 * RTextLanguage's stored name. The last line restores English, as the settings outlive the test.
 */
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Core.Listing.Description;
using Xunit;

namespace Dravarix.Tests.Listing
{
    public class DescriptionSettingsControlTests
    {
        [Fact]
        public void TheTextSlotsShowAndEditTheirDescriptionSettings()
        {
            using var control = new DescriptionSettingsControl();
            ComboBox Combo(string name) => (ComboBox)control.Controls.Find(name, true).Single();

            Assert.Equal(DescriptionSettings.GetSdTextSetting(TextType.S).Language, ((LanguageItem)Combo("STextLangCombo").SelectedItem).Language);

            Combo("RTextLangCombo").SelectedItem = LanguageItem.All.Single(l => l.Language == DravarixLanguage.German);
            Assert.Equal(DravarixLanguage.German, DescriptionSettings.GetSdTextSetting(TextType.R).Language);
            Assert.Equal("German", DescriptionSettings.RTextLanguage.Value);
            DescriptionSettings.RTextLanguage.Value = DravarixLanguage.English.ToString();
        }
    }
}
