/*
 * Makes the trunnion/lug Windows form available to PML: the CreateForm override supplies a new
 * TrunnionLugToolForm, and the OnFormClosed override passes the closing on to PML through the
 * FormClosed event.
 */
using Aveva.Core.PMLNet;
using Dravarix.Core.PmlNet;
using System.Collections;
using System.Windows.Forms;

namespace Dravarix.Dralavik.TrunnionLugTool
{
    [PmlNetCallable]
    public class LisTrunnionLugToolForm : PmlNetFormWrapper
    {
        [PmlNetCallable]
        public LisTrunnionLugToolForm()
        {
        }

        [PmlNetCallable]
        public void Assign(LisTrunnionLugToolForm other)
        {
        }
        protected override Form CreateForm()
        {
            return new TrunnionLugToolForm();
        }

        protected override void OnFormClosed()
        {
            // Sends an empty argument list, and the ?. skips raising the event when no handler is
            // subscribed.
            this.FormClosed?.Invoke(new ArrayList());
        }

        [PmlNetCallable]
        public event PMLNetDelegate.PMLNetEventHandler FormClosed;
    }
}
