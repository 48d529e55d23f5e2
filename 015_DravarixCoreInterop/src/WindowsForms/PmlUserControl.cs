/*
 * Base user control that links highlight hints to mouse movement and loads a stored tool
 * configuration. Handlers are attached in Load, not in the constructor, so they cover the child
 * controls present at load time. Design mode skips them entirely. Subclasses choose the
 * highlighted elements through GetHintElements and use the protected Execute helpers, which pass
 * this control on to ControlExtensions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Core.Interop.Design.Highlighting;

namespace Dravarix.Core.Interop.WindowsForms
{
    public class PmlUserControl : UserControl, IPmlControl
    {
        public bool Blocked { get; set; }

        public PmlUserControl()
        {
            if (this.InDesignMode())
                return;

            Load += SynchronizablePmlUserControl_Load;
        }

        public virtual void RefreshControl() { }

        private void SynchronizablePmlUserControl_Load(object sender, EventArgs e)
        {
            MouseEnter += OnMouseEnter;
            MouseLeave += OnMouseLeave;
            // Only direct children are hooked, so controls inside a child panel get no hint
            // handlers. Nested PmlUserControls are skipped because each one hooks itself in its
            // own Load.
            foreach (Control c in Controls)
            {
                if (!(c is PmlUserControl))
                {
                    c.MouseEnter += OnMouseEnter;
                    c.MouseLeave += OnMouseLeave;
                }
            }
            // Loads the configuration once per Load, inside ExecuteAndRefresh. This happens only
            // when storing is enabled and the control implements IStorableTool.
            if (AddinFeatures.StoringEnabled)
                if (this is IStorableTool storableTool)
                    ExecuteAndRefresh(() => storableTool.GetToolConfig().Load());
        }

        public void Refresh(bool isParent)
        {
            ControlExtensions.Refresh(this, isParent);
        }

        protected void ExecuteAndRefresh(Action body)
        {
            ControlExtensions.ExecuteAndRefresh(this, body);
        }

        protected void ExecuteAndRefreshWithoutBlock(Action body)
        {
            ControlExtensions.ExecuteAndRefreshWithoutBlock(this, body);
        }

        protected void ExecuteWithoutRefreshAndWithoutBlock(Action body)
        {
            ControlExtensions.ExecuteWithoutRefreshAndWithoutBlock(this, body);
        }

        protected void ForceExecuteWithoutRefresh(Action body) =>
            ControlExtensions.ForceExecuteWithoutRefresh(this, body);

        /// <summary>
        /// The default yields no elements; subclasses override it to choose what is highlighted on
        /// hover.
        /// </summary>
        protected virtual IEnumerable<IAddinElement> GetHintElements()
        {
            yield break;
        }

        protected void OnMouseEnter(object sender, EventArgs e)
        {
            // GetHintElements is queried again on each enter and copied with ToList before it
            // reaches Highlighting.Hints.
            ForceExecuteWithoutRefresh(() =>
                Highlighting.Hints.ReplaceWithWithoutClear(GetHintElements().ToList())
            );
        }

        protected void OnMouseLeave(object sender, EventArgs e)
        {
            ForceExecuteWithoutRefresh(() =>
            {
                // Moving onto a child raises MouseLeave on this control too. Hints are therefore
                // cleared only when the cursor, converted from screen to client coordinates, is
                // really outside ClientRectangle.
                if (!ClientRectangle.Contains(PointToClient(Cursor.Position)))
                    Highlighting.Hints.Clear();
            });
        }
    }
}
