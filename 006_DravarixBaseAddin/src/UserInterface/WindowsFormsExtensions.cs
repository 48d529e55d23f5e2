using System.ComponentModel;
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
    }
}
