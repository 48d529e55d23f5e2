/*
 * Group box whose enabled state follows a checkbox placed over its top border. InitCheckBox must
 * run once the box has a parent: it puts the checkbox on that parent, copies the box's anchor,
 * font, text and tab index to it, and stores the two callbacks. A user change to the checkbox goes
 * to the change callback through ExecuteAndRefresh. RefreshControl then reads the state back from
 * the getter and enables the box only when the state is Checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dravarix.Base.Utils;
using Dravarix.Core.Exceptions;

namespace Dravarix.Core.Interop.WindowsForms
{
    /// <summary>
    /// Group box that allows switching of its enabled state through a checkbox.
    /// </summary>
    public class CheckableGroupBox : GroupBox, IPmlControl
    {
        /// <summary>
        /// Lock for recursion protection.
        /// </summary>
        public bool Blocked { get; set; }

        /// <summary>
        /// Copied to the checkbox only in InitCheckBox, so setting it afterwards does not change
        /// the checkbox.
        /// </summary>
        public bool ThreeState { get; set; }

        private CheckBox EnableCheckBox { get; }

        /// <summary>
        /// Both callbacks stay null until InitCheckBox runs.
        /// </summary>
        private Action<CheckState> OnCheckStateChanged { get; set; }
        private Func<CheckState> GetCheckState { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public CheckableGroupBox()
        {
            EnableCheckBox = new CheckBox
            {
                AutoSize = true,
                Name = "EnableCheckBox",
                UseVisualStyleBackColor = true
            };
        }

        public void InitCheckBox(Action<CheckState> onCheckStateChanged, Func<CheckState> getCheckState)
        {
            // The checkbox sits on the parent rather than inside the group box, so disabling the
            // box does not disable the checkbox.
            Parent.Controls.Add(EnableCheckBox);
            EnableCheckBox.Anchor = GetAnchorStyles(Anchor);
            EnableCheckBox.Font = Font;
            // Example: a box at Left 10, Top 50 puts the checkbox at (17, 43) on a form, or at
            // (17, 53) on a TabPage.
            EnableCheckBox.Location = new Point(Left + 7, Top - (Parent is TabPage ? -3 : 7));
            EnableCheckBox.TabIndex = TabIndex;
            EnableCheckBox.Text = Text;
            EnableCheckBox.ThreeState = ThreeState;
            EnableCheckBox.CheckStateChanged += EnableCheckBox_CheckStateChanged;
            EnableCheckBox.BringToFront();

            OnCheckStateChanged = onCheckStateChanged;
            GetCheckState = getCheckState;
        }

        /// <summary>
        /// Keeps at most one horizontal side (Left before Right) and one vertical side (Top before
        /// Bottom), so a Left|Right|Top box gives Left|Top and the checkbox does not stretch.
        /// </summary>
        private AnchorStyles GetAnchorStyles(AnchorStyles baseStyles)
        {
            var styles = AnchorStyles.None;
            if (baseStyles.IsPartlyIn(AnchorStyles.Left))
            {
                styles |= AnchorStyles.Left;
            }
            else if (baseStyles.IsPartlyIn(AnchorStyles.Right))
            {
                styles |= AnchorStyles.Right;
            }
            if (baseStyles.IsPartlyIn(AnchorStyles.Top))
            {
                styles |= AnchorStyles.Top;
            }
            else if (baseStyles.IsPartlyIn(AnchorStyles.Bottom))
            {
                styles |= AnchorStyles.Bottom;
            }
            return styles;
        }

        /// <summary>
        /// Used to set states.
        /// </summary>
        public void RefreshControl()
        {
            // Without a getter the state falls back to Unchecked. Both Unchecked and Indeterminate
            // disable the box.
            var checkState = GetCheckState?.Invoke() ?? CheckState.Unchecked;
            EnableCheckBox.CheckState = checkState;
            Enabled = checkState == CheckState.Checked;
        }

        private void EnableCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            //Make sure logic is only executed once without changing the controls within (recursion protection)
            this.ExecuteAndRefresh(() =>
            {
                OnCheckStateChanged?.Invoke(EnableCheckBox.CheckState);
            });
        }
    }
}
