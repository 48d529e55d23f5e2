/*
 * Binds the eight designer text boxes to the eight entries of CustomColumnSettings.All by
 * position, keeping each setting in its box's Tag. One shared TextChanged handler writes edited
 * text back to that setting, and RefreshControl copies the stored values into the boxes.
 */
using System;
using System.Windows.Forms;
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Addin.WindowsForms;

namespace Dravarix.Core.Listing.CustomColumn
{
    public partial class CustomColumnSettingsControl : DravarixUserControl, ISettingControl
    {
        public CustomColumnSettingsControl()
        {
            InitializeComponent();
            // In design mode Columns stays null, so nothing after this line may rely on it there.
            if (this.InDesignMode()) return;

            ExecuteAndRefresh(() =>
            {
                Columns = new[]
                {
                    Column1, Column2, Column3, Column4,
                    Column5, Column6, Column7, Column8
                };
                for (var i = 0; i < Columns.Length; i++)
                {
                    // Box i edits setting i, so the array order must match All, and All needs at
                    // least eight entries or this indexing throws.
                    Columns[i].Tag = CustomColumnSettings.All[i];
                }
            });
        }


        private TextBox[] Columns { get; set; }


        public override void RefreshControl()
        {
            for (var i = 0; i < Columns.Length; i++)
            {
                Columns[i].Text = CustomColumnSettings.All[i].Value;
            }
        }
        
        
        private void Column_TextChanged(object sender, EventArgs e)
        {
            ExecuteAndRefresh(() =>
            {
                if (sender is TextBox control)
                {
                    // Boxes whose Tag is not a StringDravarixSetting are ignored.
                    if (control.Tag is StringDravarixSetting setting)
                    {
                        setting.Value = control.Text;
                    }
                }
            });
        }
    }
}
