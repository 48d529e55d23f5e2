/*
 * Binds a text box to a string setting. The text is committed when Return is pressed or when focus
 * leaves with changed text. RefreshControl copies the setting back into the box, and derived boxes
 * reuse SetThis.
 */
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Addin.WindowsForms;

using System;
using System.Windows.Forms;

namespace Dravarix.Base.Tools.Settings
{
    public class SettingsTextBox : TextBox, IDravarixControl
    {
        public bool Blocked { get; set; }
        Func<string> GetThis { get; set; }
        protected Action<string> SetThis { get; set; }
        public void RefreshControl()
        {
            Text = GetThis?.Invoke();
        }
        public void Init(StringDravarixSetting setting)
        {
            // Empty or null text is ignored, so the setting keeps its previous value.
            SetThis = value => { this.ExecuteAndRefresh(() => { if (string.IsNullOrEmpty(value)) { return; } setting.Value = value; }); };
            GetThis = () => setting.Value;
            this.KeyUp += This_KeyUp;
            this.Leave += This_Leave;
        }

        void This_KeyUp(object sender, KeyEventArgs e)
        {
            this.ExecuteWithoutRefreshAndWithoutBlock(() =>
            {
                // Other keys and a Blocked control do not commit the text.
                if (Blocked || e.KeyCode != Keys.Return)
                {
                    return;
                }
                SetThis(Text);
            });
        }
        void This_Leave(object sender, EventArgs e)
        {
            this.ExecuteWithoutRefreshAndWithoutBlock(() =>
            {
                // Focus leaving commits only when the text differs from the setting, which avoids
                // a redundant write and refresh.
                if (!Text.Equals(GetThis()))
                {
                    SetThis(Text);
                }
            });
        }
    }
}
