/*
 * Binds a combo box to a string setting that holds the Id of one of the listed storable objects.
 * Selecting an item writes its Id. RefreshControl reselects the item whose Id matches the setting.
 */
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Base.Utils;

using System;
using System.Linq;
using System.Windows.Forms;

namespace Dravarix.Base.Tools.Settings
{
    public class SettingsComboBox : ComboBox, IDravarixControl
    {
        public bool Blocked { get; set; }
        Func<object> GetThis { get; set; }
        Action<object> SetThis { get; set; }
        public void RefreshControl()
        {
            SelectedItem = GetThis();
        }
        public void Init(StringDravarixSetting setting, params IStorableObject[] objects)
        {
            // The list is replaced on each call, but the SelectedIndexChanged handler is added
            // again every time.
            Items.Clear();
            Items.AddRange(objects);
            SelectedIndexChanged += This_SelectedIndexChanged;
            SetThis = obj => setting.Value = ((IStorableObject)obj).Id;
            // When no item's Id matches the setting, the first item is selected instead.
            GetThis = () => Items.OfType<IStorableObject>().FirstOrDefault(o => o.Id == setting.Value) ?? Items[0];
        }

        void This_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ExecuteAndRefresh(() =>
            {
                SetThis?.Invoke(SelectedItem);
            });
        }
    }
}
