/*
 * Binds radio buttons to a string setting. Each button stands for one value, either an enum-like
 * struct or a storable object's Id. The checked button writes its value, and RefreshControl checks
 * the button whose value matches the setting.
 */
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Base.Utils;
using System;
using System.Windows.Forms;

namespace Dravarix.Base.Tools.Settings
{
    public class SettingsRadioButton : RadioButton, IDravarixControl
    {
        public bool Blocked { get; set; }
        Func<bool> GetThis { get; set; }
        Action SetThis { get; set; }
        public void RefreshControl()
        {
            Checked = GetThis?.Invoke() ?? false;
        }
        public void Init<T>(StringDravarixSetting setting, T value) where T : struct, System.IConvertible
        {
            Tag = value;
            CheckedChanged += This_CheckedChanged;
            // The value is stored as its string form, and GetThis parses the setting back with
            // ToEnum for the comparison.
            SetThis = () => setting.Value = value.ToString();
            GetThis = () => value.Equals(setting.Value.ToEnum<T>());
        }
        public void InitRadioButtonWithClass(StringDravarixSetting setting, IStorableObject value)
        {
            Tag = value;
            CheckedChanged += This_CheckedChanged;
            // Class values are matched by Id, so the setting stores the Id and not the object.
            SetThis = () => setting.Value = value.Id;
            GetThis = () => value.Id.Equals(setting.Value);
        }
        void This_CheckedChanged(object sender, EventArgs e)
        {
            // Checking one button unchecks its sibling, and both raise CheckedChanged. Only the
            // newly checked button writes, so the setting is not overwritten by the one losing its
            // check.
            if ((!(sender is RadioButton rb)) || (!rb.Checked))
            {
                return;
            }
            this.ExecuteAndRefresh(() =>
            {
                SetThis?.Invoke();
            });
        }
    }
}
