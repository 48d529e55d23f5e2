using System.Windows.Forms;

namespace Dravarix.Base.Tools
{
    /// <summary>
    ///     Conversions between the check states of the settings controls and the boolean settings they show.
    /// </summary>
    public static class CheckStateExtensions
    {
        public static bool ToBool(this CheckState state) => state == CheckState.Checked;

        public static CheckState ToCheckedOrUnchecked(this bool value) => value ? CheckState.Checked : CheckState.Unchecked;

        public static CheckState ToCheckedOrIndeterminate(this bool value) => value ? CheckState.Checked : CheckState.Indeterminate;
    }
}
