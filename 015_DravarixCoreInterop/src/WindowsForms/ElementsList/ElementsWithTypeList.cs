/*
 * Adds a Type column to the base element list and fills each row's matching sub-item.
 */
using System.Windows.Forms;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Interop.WindowsForms.ElementsList {
    public class ElementsWithTypeList : ElementsList {
        protected override void AddColumns() {
            base.AddColumns();
            ItemList.Columns.Add(new ColumnHeader() {Text = "Type"});
        }

        protected override void AddSubItem(ListViewItem listItem, IAddinElement element) {
            // Non-IElement elements still add a sub-item, with null text.
            listItem.SubItems.Add((element as IElement)?.AvevaType);
        }
    }
}
