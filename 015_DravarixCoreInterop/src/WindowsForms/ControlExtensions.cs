using AddinConfiguration = Dravarix.Base.Addin.AddinConfiguration;
using Dravarix.Base.Addin.UserInterface;
using System;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Exceptions;
using Dravarix.Core.Interop.Design;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Interop.WindowsForms
{
    /// <summary>
    /// Methods for changes on controls without triggering events.
    /// </summary>
    public static class ControlExtensions
    {
        public static void Refresh(this IPmlControl pmlControl, bool isParent)
        {
            var control = pmlControl as Control;
            if (control == null)
            {
                throw new Exception("IPmlControl implementations must always inherit from Control");
            }

            if (pmlControl.Blocked)
            {
                return;
            }

            //enter concurrent protection
            pmlControl.Blocked = true;
            try
            {
                //disable drawing
                if (isParent)
                {
                    control.SuspendLayout();
                }

                //update UI elements
                pmlControl.RefreshControl();

                //refresh controls of control control's container
                foreach (Control containedControl in control.Controls)
                {
                    if (containedControl is IPmlControl containedUserControl)
                    {
                        containedUserControl.Refresh(false);
                    }
                    else
                    {
                        //refresh the control and its children without setting blocked
                        RefreshWithChildren(containedControl);
                    }
                }

                //enable drawing
                if (isParent)
                {
                    control.Refresh();
                    if (PmlEnvironment.AvevaModule == AvevaModule.Design)
                    {
                        AddinConfiguration.MainView?.Refresh();
                    }
                    control.ResumeLayout(performLayout: true);
                }

            }
            finally
            {
                //exit concurrent protection
                pmlControl.Blocked = false;
            }
        }

        private static void RefreshWithChildren(Control control)
        {
            foreach (Control containedControl in control.Controls)
            {
                if (containedControl is IPmlControl containedUserControl)
                {
                    containedUserControl.Refresh(false);
                }
                else
                {
                    RefreshWithChildren(containedControl);
                }
            }

            control.Refresh();
        }


        private static PmlUserControl GetRootControl(Control control)
        {
            Control current = control;
            while (current.Parent != null && !(current.Parent is Form))
            {
                current = current.Parent;
            }

            if (current is PmlUserControl puc)
            {
                return puc;
            }

            DravarixLog.Error($"Unexpected non-pml root control: {current.Name} in {current.FindForm()?.Name ?? "unknown form"}");
            return null;
        }


        /// <summary>
        /// Guarantees that the function blocks re-entrant and disables drawing and events for the user control. Afterwards performs a refresh of the control.
        /// </summary>
        public static void ExecuteAndRefresh<T>(this T control, Action body) where T : Control, IPmlControl
        {
            //prevent access from (wfresources-)designer
            if (control.InDesignMode())
            {
                return;
            }

            if (control.Blocked)
            {
                return;
            }

            var pmlForm = GetRootControl(control);

            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                //start Suspensions
                pmlForm.SuspendLayout();
                try
                {
                    //update logic in a synchronized way
                    try
                    {
                        //pmlControl blocked while control logic is executed (only raw values are read)
                        pmlForm.Blocked = true;
                        body();
                    }
                    finally
                    {
                        //exit concurrent protection
                        pmlForm.Blocked = false;
                    }
                    //Refresh Elements
                    pmlForm.Refresh(true);
                }
                finally
                {
                    //End Suspensions
                    pmlForm.ResumeLayout();
                }
            });
        }

        /// <summary>
        /// Guarantees that the function blocks re-entrant but does not call ExecuteAndRefresh on the user control. Afterwards performs a refresh of the control.
        /// </summary>
        public static void ExecuteAndRefreshWithoutBlock<T>(this T control, Action body) where T : Control, IPmlControl
        {
            //prevent access from (wfresources-)designer
            if (control.InDesignMode())
            {
                return;
            }

            if (control.Blocked)
            {
                return;
            }

            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                //start Suspensions
                control.SuspendLayout();
                try
                {
                    //update logic in a synchronized way
                    body();
                    //Refresh Elements
                    (control as IPmlControl)?.Refresh(true);
                }
                finally
                {
                    //End Suspensions
                    control.ResumeLayout();
                }

            });
        }



        /// <summary>
        /// Guarantees that the function is executed but does not disable drawing and events for the user control. No Refresh triggered.
        /// </summary>
        public static void ExecuteWithoutRefreshAndWithoutBlock<T>(this T control, Action body) where T : Control, IPmlControl
        {
            //prevent access from (wfresources-)designer
            if (control.InDesignMode())
            {
                return;
            }

            if (control.Blocked)
            {
                return;
            }

            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                //update logic in a synchronized way
                body();
            });

        }

        /// <summary>
        /// Forces execution of the function without prevention of concurrency and does not refresh the visible controls.
        /// </summary>
        public static void ForceExecuteWithoutRefresh<T>(this T control, Action body) where T : Control, IPmlControl
        {
            //prevent access from (wfresources-)designer
            if (control.InDesignMode())
            {
                return;
            }

            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                //update logic in a synchronized way
                body();
            });

        }
    
        /// <summary>
        /// Whether the label's text is wider than the label, so that its auto ellipsis cuts it.
        /// </summary>
        public static bool IsElipsisShown(this Label label) =>
            TextRenderer.MeasureText(label.Text, label.Font).Width > label.ClientSize.Width;

        /// <summary>
        /// Adds the line to the end of the text box's text.
        /// </summary>
        public static void AppendLine(this TextBox textBox, string line) => textBox.AppendText(line + Environment.NewLine);
}
}
