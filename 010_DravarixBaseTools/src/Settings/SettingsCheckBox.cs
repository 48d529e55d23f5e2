/*
 * Binds a check box to a boolean or a tri-state setting. Each Init stores a getter and a setter
 * for the setting. User changes are written back through ExecuteAndRefresh, and RefreshControl
 * reads the setting back into the box.
 */
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Addin.WindowsForms;

using System;
using System.Windows.Forms;

namespace Dravarix.Base.Tools.Settings
{
    public class SettingsCheckBox : CheckBox, IDravarixControl
    {
        public bool Blocked { get; set; }
        Action<CheckState> SetCheckState { get; set; }
        Func<CheckState> GetCheckState { get; set; }
        public void RefreshControl()
        {
            // Before any Init has run, the box shows Indeterminate.
            CheckState = GetCheckState?.Invoke() ?? CheckState.Indeterminate;
        }
        public void Init(BooleanDravarixSetting setting)
        {
            // A boolean setting keeps the box two-state, so the user can only produce Checked or
            // Unchecked. These map to true or false.
            ThreeState = false;
            CheckStateChanged += This_CheckStateChanged;
            SetCheckState = state => setting.Value = state.ToBool();
            GetCheckState = () => setting.Value.ToCheckedOrUnchecked();
        }
        public void Init(TriStateDravarixSetting setting)
        {
            ThreeState = true;
            CheckStateChanged += This_CheckStateChanged;
            SetCheckState = state => setting.Value = state;
            GetCheckState = () => setting.Value;
        }

        void This_CheckStateChanged(object sender, EventArgs e)
        {
            this.ExecuteAndRefresh(() =>
            {
                SetCheckState?.Invoke(CheckState);
            });
        }
    }
}
