/*
 * Edits one ranked small-part slot of a category. The parent must call PrepareFor, which loads the
 * category's available parts, and FillWith, which binds the slot's setting, before RefreshControl
 * runs, since it reads both. Reordering never moves setting objects: MoveTo copies caption, item
 * id and active flag between slots, so each control stays bound to its rank.
 */
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Utils;
using System.Drawing.Drawing2D;
using System.Linq;


namespace Dravarix.Core.Arrangement.UserInterface
{
    public partial class SmallPartSettingControl : DravarixUserControl, ISettingControl
    {
        public SmallPartSettingControl()
        {
            InitializeComponent();
        }

        private SmallPartCategory Category { get; set; }

        private SmallPartSetting Setting { get; set; }

        public void PrepareFor(SmallPartCategory category)
        {
            Category = category;
            AvailableParts.Items.Clear();
            AvailableParts.Items.AddRange(Category.AvailableSmallParts.ToArray());
        }

        public void FillWith(SmallPartSetting part)
        {
            Setting = part;
            RankLabel.Text = Setting.Rank.ToString();
        }

        public override void RefreshControl()
        {
            Visible = Setting.Active;
            if (Setting.Active)
            {
                Caption.Text = Setting.UserCaption.Value;
                var part = AvailableParts.Items.Cast<ISmallPartData>()
                    .FirstOrDefault(s => s.DravarixId == Setting.DravarixId);
                AvailableParts.SelectedItem = part;

                MoveTo1.Enabled = Setting.Rank > 1;
                MoveUp.Enabled = Setting.Rank > 1;
                // Ranks start at 1, so index Rank is the slot below: for rank 3, index 3 is rank
                // 4. Moving down is offered only into an active slot.
                MoveDown.Enabled = Setting.Rank < Category.ConfiguredSmallParts.Count && Category.ConfiguredSmallParts[Setting.Rank].Active;
                Delete.Enabled = Setting.Rank > 1;

                ItemPic.BackgroundImage = part?.GetPic() ?? Picturing.GetNoItem();
                AvailableParts.RefreshItems();
            }
        }

        /// <summary>
        /// A refresh here would write Caption.Text back from the setting while the user types,
        /// raising this event again.
        /// </summary>
        private void Caption_TextChanged(object sender, System.EventArgs e)
        {
            ExecuteWithoutRefreshAndWithoutBlock(
                () => Setting.UserCaption.TrySetValue(Caption.Text)
            );
        }

        /// <summary>
        /// SelectionChangeCommitted fires only on user choices, so setting SelectedItem in
        /// RefreshControl does not loop back here; when no part is selected, an empty id is stored.
        /// </summary>
        private void AvailableParts_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            ExecuteAndRefresh(
                () => Setting.DravarixId.TrySetValue(((AvailableParts.SelectedItem as ISmallPartData)?.DravarixId) ?? "")
            );
        }

        /// <summary>
        /// Shifts every slot between the old and new rank one step toward the old rank, then writes
        /// the saved values at newRank. Moving rank 4 to 1: step is -1, slots 4, 3 and 2 take the
        /// values of 3, 2 and 1, and slot 1 gets the saved ones.
        /// </summary>
        private void MoveTo(int newRank)
        {
            var caption = Setting.UserCaption.Value;
            var dravarixId = Setting.DravarixId.Value;
            var active = Setting.Active.Value;

            var step = newRank < Setting.Rank ? -1 : 1;
            for (int i = Setting.Rank; i != newRank; i += step)
            {
                Category.ConfiguredSmallParts[i - 1].UserCaption.Value = Category.ConfiguredSmallParts[i - 1 + step].UserCaption.Value;
                Category.ConfiguredSmallParts[i - 1].DravarixId.Value = Category.ConfiguredSmallParts[i - 1 + step].DravarixId.Value;
                Category.ConfiguredSmallParts[i - 1].Active.Value = Category.ConfiguredSmallParts[i - 1 + step].Active.Value;
            }
            Category.ConfiguredSmallParts[newRank - 1].UserCaption.Value = caption;
            Category.ConfiguredSmallParts[newRank - 1].DravarixId.Value = dravarixId;
            Category.ConfiguredSmallParts[newRank - 1].Active.Value = active;
        }

        private void MoveTo1_Click(object sender, System.EventArgs e)
        {
            ExecuteAndRefresh(
                () => MoveTo(1)
            );
        }

        private void MoveUp_Click(object sender, System.EventArgs e)
        {
            ExecuteAndRefresh(
                () => MoveTo(Setting.Rank - 1)
            );
        }

        private void MoveDown_Click(object sender, System.EventArgs e)
        {
            ExecuteAndRefresh(
                () => MoveTo(Setting.Rank + 1)
            );
        }

        private void Delete_Click(object sender, System.EventArgs e)
        {
            ExecuteAndRefresh(
                () =>
                {
                    // Clearing the flag first makes MoveTo carry false to the last rank, closing
                    // the gap so active slots stay contiguous from rank 1; after MoveTo, Setting
                    // holds another slot's values.
                    Setting.Active.Value = false;
                    MoveTo(Category.ConfiguredSmallParts.Count);
                }
            );
        }


    }
}
