/*
 * Check box that serves as the caption of a linked GroupBox. The GroupBox's Enabled state follows
 * the check box's Checked state each time Refresh runs. LinkGroupBox stores the box and calls
 * Refresh. While the check box still sits inside the box, Refresh moves it to the box's parent,
 * clears the box's text and places the check box over the top edge.
 */
using System.Windows.Forms;

namespace Dravarix.Base.Addin.UserInterface
{
    public class GroupCheckBox : CheckBox
    {
        public void LinkGroupBox(GroupBox groupBox)
        {
            GroupBox = groupBox;
            Refresh();
        }

        public override void Refresh()
        {
            base.Refresh();

            // dont run any of the following if we are in designer mode
            if (this.InDesignMode() || GroupBox == null)
                return;

            if (Parent == GroupBox)
            {
                GroupBox.Parent.Controls.Add(this);
                GroupBox.Text = "";
                // 7 pixels in from the box's left edge and 1 pixel above its top edge.
                Location = new System.Drawing.Point(GroupBox.Left + 7, GroupBox.Top - 1);
                BringToFront();
            }

            GroupBox.Enabled = Checked;
        }

        private GroupBox GroupBox { get; set; }
    }
}
