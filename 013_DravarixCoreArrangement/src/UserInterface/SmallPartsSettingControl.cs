/*
 * Shows the six rank rows of one small-part category and a button that activates the first
 * inactive slot. SetCategory binds row i to the category's slot at index i, so the category needs
 * at least six configured slots; inactive rows hide themselves and the Add button moves into the
 * first hidden row's place.
 */
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using System.Linq;
using System.Windows.Forms;

namespace Dravarix.Core.Arrangement.UserInterface
{
    public partial class SmallPartsSettingControl : DravarixUserControl, ISettingControl
    {
        public SmallPartsSettingControl()
        {
            InitializeComponent();
            // In the designer the rows are not collected, so SmallPartControls stays null there.
            if (this.InDesignMode())
                return;

            SmallPartControls = new[] { Rank1, Rank2, Rank3, Rank4, Rank5, Rank6 };
        }

        private SmallPartSettingControl[] SmallPartControls { get; }

        public SmallPartCategory CurrentCategory { get; private set; }

        public override void RefreshControl()
        {
            var available = CurrentCategory.ConfiguredSmallParts.FirstOrDefault(c => c.Active == false);
            Add.Visible = available != null;
            if (available != null)
            {
                // Rows start at y 16 and step 60, so 76 + (rank - 2) * 60 lands on that row; rank
                // 3 gives 136, Rank3's position.
                Add.Location = new System.Drawing.Point(Add.Location.X, 76 + (available.Rank-2) * 60);
            }
        }

        public void SetCategory(SmallPartCategory category)
        {
            CurrentCategory = category;
            TitleLabel.Text = "Configuration of " + category.Caption;
            for (int i = 0; i < SmallPartControls.Length; i++)
            {
                SmallPartControls[i].PrepareFor(category);
                SmallPartControls[i].FillWith(category.ConfiguredSmallParts[i]);
            }
        }

        private void Add_Click(object sender, System.EventArgs e)
        {
            ExecuteAndRefresh(
                () =>  { var available = CurrentCategory.ConfiguredSmallParts.FirstOrDefault(c => c.Active == false);
                    if (available != null) available.Active.Value = true; 
                }
            );
        }
    }
}
