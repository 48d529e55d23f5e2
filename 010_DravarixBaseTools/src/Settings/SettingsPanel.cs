/*
 * Pairs a panel with a three-state check box placed in the parent just to its left, and binds that
 * box to a setting. The panel is enabled only while the box is Checked. Clicking alternates
 * between Checked and Indeterminate. Init must run after the panel has a parent and its final
 * bounds.
 */
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Base.Utils;
using System;
using System.Windows.Forms;

namespace Dravarix.Base.Tools.Settings
{
    public class SettingsPanel : Panel, IDravarixControl
    {
        public SettingsPanel()
        {
            this.Margin = new Padding(15, 1, 1, 0);
            EnableCheckBox = new CheckBox();
            EnableCheckBox.AutoSize = true;
            EnableCheckBox.Name = "EnableCheckBox";
            EnableCheckBox.UseVisualStyleBackColor = true;
        }
        CheckBox EnableCheckBox { get; }
        Action<CheckState> OnCheckStateChanged { get; set; }
        Func<CheckState> GetCheckState { get; set; }
        public bool Blocked { get; set; }
        public void Init(Action<CheckState> onCheckStateChanged, Func<CheckState> getCheckState)
        {
            // Parent must already be set. The box is added to the parent, not to the panel, so it
            // stays usable while the panel is disabled.
            this.Parent.Controls.Add(EnableCheckBox);
            EnableCheckBox.Anchor = GetAnchorStyles(this.Anchor);
            EnableCheckBox.Font = this.Font;
            // The box overlaps the panel's left edge by 3 and is centred vertically. With Top 10,
            // Bottom 50 and a box height of 20, y is (10 + 50 - 20) / 2 = 20.
            EnableCheckBox.Location = new System.Drawing.Point(this.Left - EnableCheckBox.Width + 3, (this.Top + this.Bottom - EnableCheckBox.Height) / 2);
            EnableCheckBox.TabIndex = this.TabIndex;
            EnableCheckBox.Text = this.Text;
            EnableCheckBox.ThreeState = true;
            EnableCheckBox.CheckStateChanged += EnableCheckBox_CheckStateChanged;
            EnableCheckBox.BringToFront();
            OnCheckStateChanged = onCheckStateChanged;
            GetCheckState = getCheckState;
        }
        public void Init(BooleanDravarixSetting setting)
        {
            // False maps to Indeterminate, not Unchecked, which matches the click handler that
            // never leaves the box Unchecked.
            this.Init(state => setting.Value = state.ToBool(), () => setting.Value.ToCheckedOrIndeterminate());
        }
        public void Init(TriStateDravarixSetting setting)
        {
            this.Init(state => setting.Value = state, () => setting.Value);
        }
        /// <summary>
        /// At most one horizontal and one vertical edge are kept, preferring Left and Top. For
        /// example, Left | Right | Top gives Left | Top. This stops the small box from stretching
        /// along with the panel.
        /// </summary>
        AnchorStyles GetAnchorStyles(AnchorStyles baseStyles)
        {
            var style = AnchorStyles.None;
            if (baseStyles.IsPartlyIn(AnchorStyles.Left))
            {
                style |= AnchorStyles.Left;
            }
            else if (baseStyles.IsPartlyIn(AnchorStyles.Right))
            {
                style |= AnchorStyles.Right;
            }
            if (baseStyles.IsPartlyIn(AnchorStyles.Top))
            {
                style |= AnchorStyles.Top;
            }
            else if (baseStyles.IsPartlyIn(AnchorStyles.Bottom))
            {
                style |= AnchorStyles.Bottom;
            }
            return style;
        }
        public void RefreshControl()
        {
            var checkState = GetCheckState?.Invoke() ?? CheckState.Indeterminate;
            EnableCheckBox.CheckState = checkState;
            // Both Indeterminate and Unchecked disable the panel.
            this.Enabled = (checkState == CheckState.Checked);
        }
        void EnableCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            this.ExecuteAndRefresh(() =>
            {
                // The three-state cycle goes Unchecked, Checked, Indeterminate. Turning Unchecked
                // straight back into Checked makes a click from Indeterminate land on Checked.
                if (EnableCheckBox.CheckState == CheckState.Unchecked)
                {
                    EnableCheckBox.CheckState = CheckState.Checked;
                }
                OnCheckStateChanged?.Invoke(EnableCheckBox.CheckState);
            });
        }
    }
}
