using System;
using System.Windows.Forms;
using Dravarix.Base.Addin.UserInterface;

namespace Dravarix.Base.Addin.WindowsForms
{
    /// <summary>
    ///     Runs the actions of controls without re-entry and refreshes the controls afterwards.
    /// </summary>
    public static class DravarixControlExtensions
    {
        /// <summary>
        ///     Refreshes the control and all contained controls, blocking each while it is refreshed.
        /// </summary>
        public static void Refresh(this IDravarixControl dravarixControl, bool isParent)
        {
            var control = (Control) dravarixControl;
            if (dravarixControl.Blocked)
            {
                return;
            }

            dravarixControl.Blocked = true;
            try
            {
                if (isParent)
                {
                    control.SuspendLayout();
                }

                dravarixControl.RefreshControl();
                RefreshChildren(control);

                if (isParent)
                {
                    control.Refresh();
                    AddinConfiguration.MainView?.Refresh();
                    control.ResumeLayout(true);
                }
            }
            finally
            {
                dravarixControl.Blocked = false;
            }
        }

        private static void RefreshChildren(Control control)
        {
            foreach (Control containedControl in control.Controls)
            {
                if (containedControl is IDravarixControl containedDravarixControl)
                {
                    containedDravarixControl.Refresh(false);
                }
                else
                {
                    RefreshChildren(containedControl);
                    containedControl.Refresh();
                }
            }
        }

        /// <summary>
        ///     The outermost control of the add-in that contains the control, e.g. the panel of a tool.
        /// </summary>
        private static Control GetRootControl(Control control)
        {
            var root = control;
            for (var current = control.Parent; current != null && !(current is Form); current = current.Parent)
            {
                if (current is IDravarixControl)
                {
                    root = current;
                }
            }

            return root;
        }

        /// <summary>
        ///     Runs the body once, unless the control or its root is busy; blocks the root meanwhile
        ///     and refreshes it with all its controls afterwards.
        /// </summary>
        public static void ExecuteAndRefresh<T>(this T control, Action body) where T : Control, IDravarixControl
        {
            var root = GetRootControl(control);
            var rootControl = (IDravarixControl) root;
            if (control.InDesignMode() || control.Blocked || rootControl.Blocked)
            {
                return;
            }

            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                root.SuspendLayout();
                try
                {
                    rootControl.Blocked = true;
                    body();
                }
                finally
                {
                    rootControl.Blocked = false;
                    rootControl.Refresh(true);
                    root.ResumeLayout();
                }
            });
        }

        /// <summary>
        ///     Runs the body unless the control is busy, without blocking or refreshing.
        /// </summary>
        public static void ExecuteWithoutRefreshAndWithoutBlock<T>(this T control, Action body) where T : Control, IDravarixControl
        {
            if (control.InDesignMode() || control.Blocked)
            {
                return;
            }

            ExceptionHandling.WarnAndIgnoreException(body);
        }
    }
}
