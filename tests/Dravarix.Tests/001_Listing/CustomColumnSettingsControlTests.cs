/*
 * Checks both directions of the custom-column settings control: typing into a box stores the
 * matching setting, and RefreshControl shows a setting changed elsewhere without disturbing other
 * boxes.
 */
using System.Linq;
using System.Windows.Forms;
using Dravarix.Core.Listing.CustomColumn;
using Xunit;

namespace Dravarix.Tests.Listing
{
    public class CustomColumnSettingsControlTests
    {
        [Fact]
        public void EachBoxEditsAndShowsItsCustomColumnSetting()
        {
            using var control = new CustomColumnSettingsControl();
            // Boxes are numbered from 1 and settings from 0: Box(3) edits All[2], Box(8) shows
            // All[7].
            TextBox Box(int slot) => (TextBox)control.Controls.Find("Column" + slot, true).Single();

            Box(3).Text = ":PARTNO";
            Assert.Equal(":PARTNO", CustomColumnSettings.All[2].Value);

            CustomColumnSettings.All[7].Value = ":REMARK";
            control.RefreshControl();
            Assert.Equal(":REMARK", Box(8).Text);
            Assert.Equal(":PARTNO", Box(3).Text);
        }
    }
}
