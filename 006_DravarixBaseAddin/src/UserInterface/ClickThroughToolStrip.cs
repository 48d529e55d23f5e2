/*
 * Tool strip that, on a WM_MOUSEACTIVATE message, focuses itself when it can take focus and is not
 * already focused, then hands the message to the base handling.
 */
using System.Windows.Forms;

namespace Dravarix.Base.Addin.UserInterface
{
    public class ClickThroughToolStrip : ToolStrip
    {
        public ClickThroughToolStrip()
        {
        }

        public ClickThroughToolStrip(params ToolStripItem[] items) : base(items)
        {
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_MOUSEACTIVATE && CanFocus && !Focused)
                Focus();
            base.WndProc(ref m);
        }

        private const int WM_MOUSEACTIVATE = 0x0021;
    }
}
