/*
 * A text box that keeps a private NameTextBoxConfig as the model of the name, its element and its
 * validity. Key-up, focus loss and drops push text or elements into that model, and Refresh copies
 * the model's CurrentText back into Text and colours the background. Listeners get
 * TextChangeConfirmed after Enter, Escape, focus loss, a drop, or any other keystroke that leaves
 * a valid name; they read the result through ValidTextOrNull. AllowExisting decides whether
 * validation uses IsValidName or IsValidUnusedName. The context menu's Select item is enabled only
 * while the model holds a usable element, and clicking it makes that element current.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aveva.Core.Database;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Naming;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Interop.WindowsForms.TextBoxes
{
    /// <summary>
    /// Validity is shown only through BackColor, so callers that change the model must call Refresh
    /// or RefreshWithName to update the colour.
    /// </summary>
    public class NameTextBox : TextBox
    {
        private IContainer components;
        private ToolStripMenuItem SelectMenuItem;
        private ContextMenuStrip ContextMenu;

        /// <summary>
        /// Constructor.
        /// <para>
        /// Most initialisation (e.g. change property values) should go in the Refresh() method.
        /// </para>
        /// </summary>
        public NameTextBox()
        {
            // In design mode InitializeComponent never runs, so components and the menu stay null;
            // Dispose relies on that with its null-conditional call.
            if (this.InDesignMode()) return;

            InitializeComponent();

            // Ensure that the user can drag elements on to the control.
            this.AllowDrop = true;

            // This avoids problems like generating AutoDetectValidationRequests with a hierarchical tree control
            CausesValidation = false;

            // An empty name is never valid, so an enabled box starts LightSalmon: Changing is
            // false, so Refresh picks LightSalmon rather than PaleGoldenrod.
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                // Always call this on construction.
                RefreshWithName("");
            });
        }

        /// <summary>
        /// Represents the state of the text presently displayed in the text box.
        /// </summary>
        private NameTextBoxConfig Config { get; } = new NameTextBoxConfig();

        /// <summary>
        /// Prevents trivial recursion between UI event handling and Refresh().
        /// </summary>
        private bool Blocked { get; set; }
        /// <inheritdoc cref="NameTextBoxConfig.ValidTextOrNull" />
        public string ValidTextOrNull => Config.ValidTextOrNull;

        /// <inheritdoc cref="IElementNameValidator.AllowExisting" />
        public bool AllowExisting
        {
            get { return Config.AllowExisting; }
            // Setting this does not re-validate the current text; IsValid() keeps its old answer
            // until the next SetText, SetElement or Reset.
            set { Config.AllowExisting = value; }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is null when the constructor returned early in design mode.
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        public override void Refresh()
        {
            // Avoid too much recursion.
            if (this.InDesignMode() || Blocked) return;
            // Blocked stays set while Text and BackColor change, so handlers raised by those
            // changes cannot re-enter this method.
            Blocked = true;
            
            this.SuspendLayout();

            // While typing, the default key branch stores the typed text unchanged, so this
            // comparison is usually equal and Text, with its caret position, is left alone.
            if (!Config.CurrentText.Equals(Text))
            {
                Text = Config.CurrentText;
            }

            // Set text box colours to provide feedback as to validity.
            if (Config.IsValid())
            {
                BackColor = SystemColors.Window;
            }
            else
            {
                // Invalid text is PaleGoldenrod while typing and LightSalmon once confirmed; a
                // disabled box always keeps the normal window colour.
                BackColor = Enabled
                    ? Config.Changing 
                        ? Color.PaleGoldenrod
                        : Color.LightSalmon
                    : SystemColors.Window;
            }
            
            this.ResumeLayout();

            // Normal reset.
            Blocked = false;

            // The base repaint is called after Blocked is cleared, so it is not skipped by the
            // guard.
            base.Refresh();
        }

        public void RefreshWithName(string name)
        {
            // A null name leaves the model untouched and only re-applies the text and colour.
            if (name != null)
                Config.SetText(name);
            Refresh();
        }

        // Confirm the text when focus is lost
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // The event fires even when the text is invalid, and no Refresh is made here, so the
            // colour changes only when Refresh is next called.
            Config.SetText(Text);
            TextChangeConfirmed?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Supress the annoying beep before the key press reaches the control
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                switch (e.KeyCode)
                {
                    // Return confirms the text with Changing false, so a later Refresh shows
                    // invalid text as LightSalmon instead of PaleGoldenrod.
                    case Keys.Return:
                        // Supress the annoying beep when confirming text change
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        // Set text and Notify text change had been confirmed
                        Config.SetText(Text);
                        TextChangeConfirmed?.Invoke(this, EventArgs.Empty);
                        break;
                    case Keys.Escape:
                        // Supress the annoying beep when resetting text
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        // Reset text and Notify text change had been confirmed
                        Config.Reset();
                        Refresh();
                        TextChangeConfirmed?.Invoke(this, EventArgs.Empty);
                        break;
                    
                    default:
                        // Sync config
                        Config.SetText(Text, true);
                        if (Config.IsValid())
                        {
                            Refresh();
                            // Notify text change has occurred
                            TextChangeConfirmed?.Invoke(this, EventArgs.Empty);
                        }
                        else
                        {
                            // If it is not valid, refresh to show warning colours.
                            Refresh();
                        }
                        break;
                }
            });
        }

        public event EventHandler TextChangeConfirmed;

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                if (TryGetValidDraggedElement(drgevent.Data, out _))
                {
                    // Masking with AllowedEffect refuses the drop when the source does not offer
                    // Copy; for example, a Move-only source gives None.
                    drgevent.Effect = DragDropEffects.Copy & drgevent.AllowedEffect;
                }
            });
            
            base.OnDragEnter(drgevent);
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                // The Copy check reuses the effect granted in OnDragEnter; the data is then
                // scanned again to pick the element.
                if ((drgevent.Effect & DragDropEffects.Copy) != 0 && TryGetValidDraggedElement(drgevent.Data, out var element))
                {
                    Config.SetElement(element);
                    Refresh();
                    TextChangeConfirmed?.Invoke(this, EventArgs.Empty);
                }
            });
        }

        private bool TryGetValidDraggedElement(IDataObject data, out IElement element)
        {
            element = null;
            // The "Elements" format must hold an IEnumerable. Items that are not DbElement are
            // skipped by OfType, and the first candidate accepted by the model wins.
            if (!data.GetDataPresent("Elements")) return false;

            var elements = data.GetData("Elements") as IEnumerable;
            if (elements != null)
            {
                foreach (var candidate in elements.OfType<DbElement>().Select(AvevaElementFactory.GetOrNull))
                {
                    if (Config.IsValidOrHasValidOwner(candidate, out var validElement))
                    {
                        element = validElement;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// This builds the one-item context menu and turns on suggest-append autocompletion from
        /// the custom source; it runs only outside design mode.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SelectMenuItem = new ToolStripMenuItem();
            ContextMenu = new ContextMenuStrip(components);
            ContextMenu.SuspendLayout();
            SuspendLayout();
            // 
            // SelectMenuItem
            // 
            SelectMenuItem.Name = "SelectMenuItem";
            SelectMenuItem.Size = new Size(105, 22);
            SelectMenuItem.Text = "Select";
            SelectMenuItem.Click += SelectMenuItem_Click;
            // 
            // ContextMenu
            // 
            ContextMenu.Items.AddRange(new ToolStripItem[] { SelectMenuItem });
            ContextMenu.Name = "ContextMenu";
            ContextMenu.RenderMode = ToolStripRenderMode.System;
            ContextMenu.Size = new Size(106, 26);
            ContextMenu.Opening += ContextMenu_Opening;
            ContextMenu.ResumeLayout(false);
            ResumeLayout(false);

            // Provides autocompletion
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.ContextMenuStrip = ContextMenu;
        }

        private void SelectMenuItem_Click(object sender, EventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                // Select does nothing unless the model holds a usable element; only a valid name
                // or a successful drop sets ElementOrNull.
                if (Config.ElementOrNull.IsUsable())
                {
                    Current.Element = Config.ElementOrNull;
                }
            });
        }

        private void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                // The enabled state is recomputed each time the menu opens, so it follows the
                // latest state of the model.
                SelectMenuItem.Enabled = Config.ElementOrNull.IsUsable();
            });
        }

        /// <summary>
        /// CurrentText mirrors the box. ValidTextOrNull is non-null exactly when the entry is
        /// valid. LastValidTextOrNull survives invalid entries as the target for Reset.
        /// </summary>
        private class NameTextBoxConfig
        {
            /// <summary>
            /// Name in the text control that corresponds to a valid element.
            /// If this is null, there is no valid element referenced.
            /// </summary>
            public string ValidTextOrNull { get; private set; }
            
            /// <summary>
            /// Represents the last known name corresponding to a valid element.
            /// We will persist this name to the <see cref="CurrentText"/> property whenever an invalid name is supplied.
            /// </summary>
            private string LastValidTextOrNull { get; set; }
            
            /// <summary>
            /// Models the name as it is presently displayed in the text control.
            /// </summary>
            public string CurrentText { get; private set; } = "";
            
            /// <summary>
            /// A valid element corresponding to the text entry, or null if no element has been referenced.
            /// </summary>
            public IElement ElementOrNull { get; private set; }
            
            public bool AllowExisting { get; set; } = true;
            /// <summary>
            /// Entry is being actively typed.
            /// </summary>
            public bool Changing { get; private set; }

            /// <summary>
            /// Reset to last known valid name.
            /// </summary>
            public void Reset()
            {
                // The last valid name is checked again because AllowExisting or the database may
                // have changed since it was stored.
                if (!IsValid(LastValidTextOrNull))
                {
                    LastValidTextOrNull = null;
                }
                
                ElementOrNull = ElementFactory.GetOrNull(LastValidTextOrNull);
                ValidTextOrNull = LastValidTextOrNull;
                CurrentText = ValidTextOrNull ?? "";
            }

            /// <summary>
            /// Set the text control state manually. Provide an option to override the name if need be.
            /// </summary>
            public void SetText(string text, bool changing = false)
            {
                Changing = changing;
                // Validation and lookup use the trimmed name, while ValidTextOrNull and
                // CurrentText keep the text as typed; for example, " PIPE1 " is looked up as
                // "PIPE1" but displayed with its spaces.
                var name = text?.Trim() ?? "";
                if (IsValid(name))
                {
                    // Valid text in text box, so set the corresponding element (or null if none matches)
                    LastValidTextOrNull = name;
                    ElementOrNull = ElementFactory.GetOrNull(name);
                    ValidTextOrNull = text;
                    CurrentText = ValidTextOrNull;
                }
                else
                {
                    // Invalid text in text box, so clear the element, but don't revert to last name.
                    ElementOrNull = null;
                    ValidTextOrNull = null;
                    // LastValidTextOrNull is left unchanged here, so Escape can still restore the
                    // previous valid name.
                    CurrentText = text;
                }
            }

            /// <summary>
            /// Set the text control directly by supplying an element.
            /// </summary>
            public void SetElement(IElement candidate, bool changing = false)
            {
                // Check this element is appropriate. The provided element may be invalid, or perhaps it is an unnamed descendant
                if (!candidate.IsUsable() || !candidate.IsNamed)
                {
                    // An unusable or unnamed element blanks the entry but keeps
                    // LastValidTextOrNull for Reset.
                    ElementOrNull = null;
                    ValidTextOrNull = null;
                    CurrentText = "";
                    return;
                }
                
                // Set the element and corresponding name.
                var name = candidate?.Name;
                if (name != null && IsValid(name))
                {
                    LastValidTextOrNull = name;
                    ElementOrNull = candidate;
                    ValidTextOrNull = name;
                    CurrentText = name;
                }
                else
                {
                    // Invalid name, so clear the element, but don't revert to last name.
                    ElementOrNull = null;
                    ValidTextOrNull = null;
                    // The rejected name stays displayed; for example, dropping an existing element
                    // while AllowExisting is false shows its name as invalid.
                    CurrentText = candidate.Name;
                }
            }

            /// <summary>
            /// Can the supplied element be assigned into this control.
            /// If so, the <paramref name="validElement"/> parameter is set to the relevant element.
            /// </summary>
            public bool IsValidOrHasValidOwner(IElement element, out IElement validElement)
            {
                // Only usability is tested; when it passes, validElement is always the element
                // that was passed in.
                if (!element.IsUsable())
                {
                    validElement = null;
                    return false;
                }

                validElement = element;
                return true;
            }

            /// <summary>
            /// Determines if the supplied string represents a valid element name 
            /// </summary>
            public bool IsValid(string text)
            {
                // Null and empty text are always invalid, so a cleared box can never confirm a
                // name.
                if (string.IsNullOrEmpty(text))
                {
                    return false;
                }

                return AllowExisting
                    ? Namer.IsValidName(text) 
                    : Namer.IsValidUnusedName(text);
            }

            /// <summary>
            /// Determines if the present text entry represents a valid element name.
            /// </summary>
            public bool IsValid()
            {
                // This reads the cached result of the last SetText, SetElement or Reset rather
                // than validating again.
                return ValidTextOrNull != null;
            }
        }
    }
}
