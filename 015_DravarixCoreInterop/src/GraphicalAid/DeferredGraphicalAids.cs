/*
 * Chooses whether to flush drawn aids at once or to postpone. A flush is postponed while any mouse
 * button is held or any model editor is active; then the FlushDeferred event is raised in its
 * place.
 */
using System;
using System.Windows.Forms;
using Dravarix.Base.Addin.GraphicalAids;
using Dravarix.Core.Interop.Design;

namespace Dravarix.Core.Interop.GraphicalAid
{
    public class DeferredGraphicalAids : StyledGraphicalAids, IGraphicalAids
    {
        public event EventHandler FlushDeferred;

        public DeferredGraphicalAids(int aidNumber, int translucency = 0) : base(aidNumber, translucency)
        {
        }

        public DeferredGraphicalAids(int aidNumber, AidLineStyle style, DefaultPdmsColor colourCode, int translucency = 0)
            : base(aidNumber, style, colourCode, translucency)
        {
        }

        public override void Flush()
        {
            // When deferred, the base flush does not run at all. With no FlushDeferred
            // subscribers, the request is simply dropped.
            if (Control.MouseButtons != MouseButtons.None || ModelEditor.IsAnyModelEditorActive)
            {
                FlushDeferred?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                base.Flush();
            }
        }
    }
}
