using System;
using System.Windows.Forms;

namespace Dravarix.Core.Interop.Design.Internal
{
    /// <summary>
    ///     Listens to the key messages of a window it is assigned to and raises them as key events before the window
    ///     handles them.
    /// </summary>
    internal class NativeWindowMessages : NativeWindow
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_CHAR = 0x0102;

        public event KeyEventHandler KeyDown;

        public event KeyEventHandler KeyUp;

        public event KeyPressEventHandler KeyPress;

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_KEYDOWN:
                    KeyDown?.Invoke(this, new KeyEventArgs((Keys)(long)m.WParam | Control.ModifierKeys));
                    break;
                case WM_KEYUP:
                    KeyUp?.Invoke(this, new KeyEventArgs((Keys)(long)m.WParam | Control.ModifierKeys));
                    break;
                case WM_CHAR:
                    KeyPress?.Invoke(this, new KeyPressEventArgs((char)(long)m.WParam));
                    break;
            }

            base.WndProc(ref m);
        }
    }
}
