using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Dravarix.Base.Addin.UserInterface
{
    public static class WindowsFormsExtensions
    {
        /// <summary>
        ///     Checks if the control is created by a designer, where no tool logic may run.
        /// </summary>
        public static bool InDesignMode(this Control control)
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return true;
            }

            for (var current = control; current != null; current = current.Parent)
            {
                if (current.Site?.DesignMode == true)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        ///     Checks if a designer is running, where no tool logic may run.
        /// </summary>
        public static bool InDesignMode() => LicenseManager.UsageMode == LicenseUsageMode.Designtime;

        /// <summary>
        ///     Checks if the component is created by a designer, where no tool logic may run.
        /// </summary>
        public static bool InDesignMode(this Component component) =>
            InDesignMode() || component.Site?.DesignMode == true;

        /// <summary>
        ///     Shows the current texts of the items, keeping the selection.
        /// </summary>
        public static void RefreshItems(this ComboBox comboBox)
        {
            var selected = comboBox.SelectedItem;
            var items = comboBox.Items.Cast<object>().ToArray();
            comboBox.BeginUpdate();
            comboBox.Items.Clear();
            comboBox.Items.AddRange(items);
            comboBox.SelectedItem = selected;
            comboBox.EndUpdate();
        }
    }
}
