/*
 * Implements a group box whose enabled state follows a check box drawn over its caption. The check
 * box lives in the parent's controls, not inside the group, so it stays usable while the group is
 * disabled. InitCheckBox must run after the box has a parent. It copies anchor, font, text, tab
 * index and three-state mode, and stores a setter and getter. A user change goes through the
 * setter inside ExecuteAndRefresh, and RefreshControl pulls the state back through the getter.
 */
using System;
using System.Windows.Forms;
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Tools.WindowsForms
{
    public class CheckableGroupBox : GroupBox, IDravarixControl
    {
        private CheckBox EnableCheckBox { get; }
        private Action<CheckState> OnCheckStateChanged { get; set; }
        private Func<CheckState> GetCheckState { get; set; }

        public CheckableGroupBox()
        {
            // Created here but added to a parent only in InitCheckBox.
            EnableCheckBox = new CheckBox
            {
                AutoSize = true,
                Name = "EnableCheckBox",
                UseVisualStyleBackColor = true
            };
        }

        public bool Blocked { get; set; }
        public bool ThreeState { get; set; }

        public void InitCheckBox(Action<CheckState> onCheckStateChanged, Func<CheckState> getCheckState)
        {
            // Parent must already be set, otherwise this line throws.
            Parent.Controls.Add(EnableCheckBox);
            EnableCheckBox.Anchor = GetAnchorStyles(Anchor);
            EnableCheckBox.Font = Font;
            // Vertical offset relative to the group's top. For a box at (10, 20) anchored
            // Top|Left, the result is -1, placing the check box at (16, 19).
            var padding = Anchor.IsPartlyIn(AnchorStyles.Bottom) && !Anchor.IsPartlyIn(AnchorStyles.Top) ? 3 : -1;
            // Inside a DravarixToolControl, bottom anchoring uses -7 instead, even when Top is
            // also set.
            if (Parent is DravarixToolControl)
            {
                padding = Anchor.IsPartlyIn(AnchorStyles.Bottom) ? -7 : -1;
            }
            
                
            EnableCheckBox.Location = new System.Drawing.Point(Left + 6, Top + padding);
            EnableCheckBox.TabIndex = TabIndex;
            EnableCheckBox.Text = Text;
            EnableCheckBox.ThreeState = ThreeState;
            EnableCheckBox.CheckStateChanged += EnableCheckBox_CheckStateChanged;
            // Brought to the front so the check box is drawn over the group's caption rather than
            // behind the frame.
            EnableCheckBox.BringToFront();

            OnCheckStateChanged = onCheckStateChanged;
            GetCheckState = getCheckState;
        }

        public void InitCheckBox(TriStateDravarixSetting setting)
        {
            InitCheckBox(state => { setting.Value = state; }, () => setting.Value);
        }

        public void InitCheckBox(BooleanDravarixSetting setting)
        {
            // Bridges a two-state setting using the ToBool and ToCheckedOrUnchecked conversions.
            InitCheckBox(state => { setting.Value = state.ToBool(); }, () => setting.Value.ToCheckedOrUnchecked());
        }

        public void DisableCheckBox()
        {
            EnableCheckBox.Enabled = false;
        }

        /// <summary>
        /// Keeps at most one horizontal and one vertical edge, preferring Left over Right and Top
        /// over Bottom. For example, Top|Bottom|Left|Right becomes Top|Left, so the check box
        /// follows one corner instead of stretching.
        /// </summary>
        private AnchorStyles GetAnchorStyles(AnchorStyles baseStyles)
        {
            var anchorStyles = AnchorStyles.None;
            if (baseStyles.IsPartlyIn(AnchorStyles.Left))
            {
                anchorStyles |= AnchorStyles.Left;
            }
            else if (baseStyles.IsPartlyIn(AnchorStyles.Right))
            {
                anchorStyles |= AnchorStyles.Right;
            }

            if (baseStyles.IsPartlyIn(AnchorStyles.Top))
            {
                anchorStyles |= AnchorStyles.Top;
            }
            else if (baseStyles.IsPartlyIn(AnchorStyles.Bottom))
            {
                anchorStyles |= AnchorStyles.Bottom;
            }

            return anchorStyles;
        }

        public void RefreshControl()
        {
            // Before InitCheckBox the getter is null and the state falls back to Unchecked.
            var state = GetCheckState?.Invoke() ?? CheckState.Unchecked;
            EnableCheckBox.CheckState = state;
            // Only Checked enables the group; Indeterminate disables it just like Unchecked.
            Enabled = state == CheckState.Checked;
        }

        private void EnableCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            this.ExecuteAndRefresh(() => { OnCheckStateChanged?.Invoke(EnableCheckBox.CheckState); });
        }
    }
}
