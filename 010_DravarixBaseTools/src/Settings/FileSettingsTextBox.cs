/*
 * Extends the settings text box with a browse button that opens a file dialog. The chosen file
 * name is written through the same path as typed text.
 */
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Addin.WindowsForms;
using System;
using System.Windows.Forms;

namespace Dravarix.Base.Tools.Settings
{
    public class FileSettingsTextBox : SettingsTextBox
    {
        public FileSettingsTextBox()
        {
            OpenFileDialog = new OpenFileDialog();
        }
        public OpenFileDialog OpenFileDialog { get; set; }
        /// <summary>
        /// The setting is bound first, because Browse_Click relies on the SetThis delegate that
        /// Init(setting) installs.
        /// </summary>
        public void Init(StringDravarixSetting setting, Button browseButton)
        {
            Init(setting);
            browseButton.Click += Browse_Click;
        }

        void Browse_Click(object sender, EventArgs e)
        {
            // The dialog runs outside the refresh and block wrapper, and SetThis applies its own
            // ExecuteAndRefresh. A cancelled dialog leaves the setting unchanged.
            this.ExecuteWithoutRefreshAndWithoutBlock(() =>
            {
                if (OpenFileDialog.ShowDialog() == DialogResult.OK)
                {
                    SetThis(OpenFileDialog.FileName);
                }
            });
        }
    }
}
