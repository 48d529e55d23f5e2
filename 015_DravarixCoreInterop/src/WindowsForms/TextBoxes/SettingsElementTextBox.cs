/*
 * Text box that writes its confirmed element choice into a settings entry; Init wires the
 * collector, the current-element button and the setting.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Addin.UserInterface.TextBoxes;
using Dravarix.Base.Addin.WindowsForms;
using System;
using System.Windows.Forms;

namespace Dravarix.Core.Interop.WindowsForms.TextBoxes
{
    public class SettingsElementTextBox : ElementTextBox
    {
        private ElementDravarixSetting Setting { get; set; }

        public void Init(ElementDravarixSetting setting, IElementCollector collector, Button thisCe)
        {
            SetCollector(collector);
            LinkCeButton(thisCe);
            Setting = setting;

            TextChangeConfirmed += This_TextChangeConfirmed;
        }

        private void This_TextChangeConfirmed(object sender, EventArgs e)
        {
            // Runs on each confirmed text change and stores the selected element as the setting's
            // value.
            this.ExecuteAndRefresh(() => Setting.Value = SelectedElement);
        }
    }
}
