/*
 * Shows one object as a clickable link to an element. Setting Object runs Refresh, which passes
 * the object through three replaceable functions to get the element, the display text and a view
 * position, and enables the label only when an element was found. A link click turns the main view
 * through that position and can make the element current. A double click can make it current or
 * rename it. An optional context menu runs the AutoName and EnterName actions. Hovering highlights
 * the element, and a tooltip shows the full text while an ellipsis cuts it off.
 */
using AddinElement = Dravarix.Base.Addin.Elements.AddinElementExtensions;
using AddinConfiguration = Dravarix.Base.Addin.AddinConfiguration;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Exceptions;
using Dravarix.Core.Geometry;
using Dravarix.Core.Interop.Design;
using Dravarix.Core.Interop.Design.Highlighting;
using Dravarix.Core.Naming;
using Dravarix.Core.PmlNet;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dravarix.Core.Interop.WindowsForms
{
    /// <summary>
    /// Implements IPmlControl through Blocked and RefreshControl. Outside design mode the
    /// constructor sets up the tooltip, the default functions and every event handler; in design
    /// mode it sets up none of them.
    /// </summary>
    public class ObjectLinkLabel : LinkLabel, IPmlControl
    {
        public bool Blocked { get; set; }

        public void RefreshControl() => Refresh();

        /// <summary>
        /// The Text setter shows this in place of a null text, so a label with no element reads
        /// "unset" by default.
        /// </summary>
        [DefaultValue("unset")] public string UnsetText { get; set; } = "unset";

        /// <summary>
        /// Double clicks make the element current by default, while single clicks do so only when
        /// MakeCeOnSingleClick is set.
        /// </summary>
        [DefaultValue(true)] public bool MakeCeOnDoubleClick { get; set; } = true;

        /// <summary>
        /// Owns the tooltip and any context menu built later, so the Dispose override releases them
        /// together.
        /// </summary>
        private IContainer components = null;

        private object _object;

        private ToolTip ToolTip;

        private ToolStripMenuItem ApplyAutoNaming;
        private ToolStripMenuItem CustomNaming;
        private ContextMenuStrip ContextMenu;

        public ObjectLinkLabel()
        {
            if (this.InDesignMode())
                return;

            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Installs the default functions: cast the object to an element, use the element's full
        /// name as text and its position as the view position. Callers can replace them through the
        /// public properties, and a replacement takes effect at the next Refresh.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            SuspendLayout();

            this.AutoEllipsis = true;

            //
            // ToolTip
            //
            ToolTip = new ToolTip(components);
            //
            // ObjectLinkLabel
            //
            GetElementOrNull = ObjectElements.Cast;
            GetTextOrNull = ObjectTexts.FullNameOfElement;
            GetViewPositionOrNull = ObjectViewPositions.ElementPosition;
            LinkClicked += LinkClickedHandler;
            DoubleClick += DoubleClickHandler;
            SizeChanged += OnLabelSizeChanged;
            TextChanged += OnLabelTextChanged;
            MouseEnter += OnMouseEnter;
            MouseLeave += OnMouseLeave;
            ResumeLayout(false);
        }

        [DefaultValue(false)]
        public bool MakeCeOnSingleClick { get; set; }

        [DefaultValue(false)]
        public bool RenameOnDoubleClick { get; set; }

        /// <summary>
        /// Maps the raw Object to the element; a null result disables the label.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<object, IAddinElement> GetElementOrNull { get; set; }

        /// <summary>
        /// Receives the element, not the raw object; a null result is shown as UnsetText.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<object, string> GetTextOrNull { get; set; }

        /// <summary>
        /// Receives the element; a null result means a link click leaves the view where it is.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<object, IPosition> GetViewPositionOrNull { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Object
        {
            get => _object;
            // Every assignment calls Refresh, even for the same object, so the text, position and
            // enabled state are always recomputed.
            set
            {
                _object = value;
                Refresh();
            }
        }

        /// <summary>
        /// Order matters: Element is computed first because the text and the view position are
        /// derived from it. With no element the label is disabled, and the click handlers then
        /// return early.
        /// </summary>
        public override void Refresh()
        {
            Element = GetElementOrNull(_object);
            Text = GetTextOrNull(Element);
            ViewPosition = GetViewPositionOrNull(Element);
            Enabled = Element != null;
            base.Refresh();
        }

        private IAddinElement Element { get; set; }

        private IPosition ViewPosition { get; set; }

        /// <summary>
        /// stays non-null to avoid eventual Exception from other class use in Text formatting
        /// </summary>
        public override string Text
        {
            get => base.Text;
            // Example: with no element, GetTextOrNull gives null, the label stores "unset", and
            // the change raises TextChanged, which updates the tooltip.
            set => base.Text = value ?? UnsetText;
        }

        private void LinkClickedHandler(object sender, EventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                if (!Enabled)
                    return;

                // MainView may be null, and then the view is not rotated.
                if (ViewPosition != null)
                {
                    AddinConfiguration.MainView?.SetRotationThrough(ViewPosition);
                }

                if (MakeCeOnSingleClick)
                    MakeCe();
            });
        }

        private void DoubleClickHandler(object sender, EventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                if (!Enabled)
                    return;

                // A double click needs a usable element as well as an enabled label. When both
                // flags are set it first makes the element current and then renames it.
                if (AddinElement.IsUsable(Element))
                {
                    if (MakeCeOnDoubleClick)
                        MakeCe();

                    if (RenameOnDoubleClick)
                        Rename();
                }
            });
        }

        /// <summary>
        /// The as-cast gives null when Element is not an Elements.IElement, and null is then
        /// assigned as the current element.
        /// </summary>
        protected virtual void MakeCe() => PmlNet.Current.Element = Element as Elements.IElement;

        /// <summary>
        /// Prompts with the current caption and goes on only when the dialog returns OK and the
        /// text differs. The label itself is not refreshed afterwards; only the main view is.
        /// </summary>
        protected virtual void Rename()
        {
            string originalFullname = Element.ElementIdentifier.Caption;

            // Example: Cancel leaves the name as it is, and OK with an unchanged caption does too.
            if (InputTextDialog.Show(ref originalFullname,
                "Enter new name for element.",
                title: "Enter Name") == DialogResult.OK & originalFullname != Element.ElementIdentifier.Caption)
            {
                // The name is passed by ref, so the name assigned below is whatever the validation
                // leaves in it. An invalid name shows the message and keeps the old name.
                if (!ElementNaming.IsValidFullname(ref originalFullname, out string message))
                {
                    MessageBox.Show(message, "Invalid Name",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                ((Elements.IElement)Element).Name = originalFullname;
                AddinConfiguration.MainView?.Refresh();
            }
        }

        /// <summary>
        /// Both size and text changes can start or stop the truncation, so both handlers recompute
        /// the tooltip.
        /// </summary>
        private void OnLabelSizeChanged(object sender, EventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                if (sender is LinkLabel label)
                    RefreshLabelToolTip(label);
            });
        }

        private void OnLabelTextChanged(object sender, EventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                if (sender is LinkLabel label)
                    RefreshLabelToolTip(label);
            });
        }

        /// <summary>
        /// Sets the full text as the tooltip only while the ellipsis is shown and clears it with
        /// null otherwise. A label with AutoEllipsis off keeps its current tooltip.
        /// </summary>
        private void RefreshLabelToolTip(LinkLabel label)
        {
            if (!label.AutoEllipsis)
                return;

            ToolTip.SetToolTip(label, label.IsElipsisShown() ? label.Text : null);
        }

        /// <summary>
        /// A label has a context menu only after this call. Each flag adds one item and assigns the
        /// matching default method to AutoName or EnterName, which overwrites any action set before
        /// the call. Each call builds a new menu inside components.
        /// </summary>
        public void InitializeContextMenu(bool withAutoName, bool withCustomNaming)
        {
            // ContextMenu
            ContextMenu = new ContextMenuStrip(components);
            ContextMenu.SuspendLayout();
            SuspendLayout();
            if (withAutoName)
            {
                //
                // AutoNaming
                // 
                ApplyAutoNaming = new ToolStripMenuItem();
                ApplyAutoNaming.Name = "AutoNaming";
                ApplyAutoNaming.Size = new Size(105, 22);
                ApplyAutoNaming.Text = "Apply Autonaming";
                ApplyAutoNaming.Click += ApplyAutoNamingClick;
                ContextMenu.Items.Add(ApplyAutoNaming);
                AutoName = DefaultAutoName;
            }
            if (withCustomNaming)
            {
                //
                // CustomNaming
                // 
                CustomNaming = new ToolStripMenuItem();
                CustomNaming.Name = "CustomNaming";
                CustomNaming.Size = new Size(105, 22);
                CustomNaming.Text = "Enter Name manually";
                CustomNaming.Click += ApplyCustomNamingClick;
                ContextMenu.Items.Add(CustomNaming);
                EnterName = DefaultCustomName;
            }
            ContextMenu.Name = "ContextMenu";
            ContextMenu.RenderMode = ToolStripRenderMode.System;
            ContextMenu.Size = new Size(106, 26);
            // The items are enabled or disabled each time the menu opens, so they follow the
            // element as it is now.
            ContextMenu.Opening += ContextMenu_Opening;
            ContextMenu.ResumeLayout(false);
            ResumeLayout(false);

            // Assigning ContextMenuStrip attaches the menu to right clicks on the label.
            ContextMenuStrip = ContextMenu;
        }

        private void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                var enabled = AddinElement.IsUsable(Element);

                // Either item may be missing, depending on the flags given to
                // InitializeContextMenu.
                if (ApplyAutoNaming != null)
                    ApplyAutoNaming.Enabled = enabled;

                if (CustomNaming != null)
                    CustomNaming.Enabled = enabled;
            });
        }

        private void ApplyAutoNamingClick(object sender, EventArgs e)
        {
            // Calls whatever AutoName holds when clicked, so a caller may replace the default
            // after InitializeContextMenu.
            this.ExecuteAndRefresh(() => AutoName());
        }

        private void ApplyCustomNamingClick(object sender, EventArgs e)
        {
            this.ExecuteAndRefresh(() => EnterName());
        }

        /// <summary>
        /// Does nothing for an unusable element, and refreshes the main view only when TryName
        /// returns true.
        /// </summary>
        public void DefaultAutoName()
        {
            if (AddinElement.IsUsable(Element))
            {
                if (AutoNaming.TryName(Element as Elements.IElement, false, false))
                    AddinConfiguration.MainView?.Refresh();
            }
        }

        /// <summary>
        /// Runs the same prompt, check and validation as Rename, but only for a usable element.
        /// Unlike Rename, it cannot be overridden.
        /// </summary>
        public void DefaultCustomName()
        {
            if (AddinElement.IsUsable(Element))
            {
                string originalFullname = Element.ElementIdentifier.Caption;

                if (InputTextDialog.Show(ref originalFullname,
                    "Enter new name for element.",
                    title: "Enter Name") == DialogResult.OK & originalFullname != Element.ElementIdentifier.Caption)
                {
                    if (!ElementNaming.IsValidFullname(ref originalFullname, out string message))
                    {
                        MessageBox.Show(message, "Invalid Name",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    ((Elements.IElement)Element).Name = originalFullname;
                    AddinConfiguration.MainView?.Refresh();
                }
            }
        }

        /// <summary>
        /// Set by InitializeContextMenu only when withAutoName is true; the menu item that calls it
        /// exists only in that case.
        /// </summary>
        public Action AutoName { get; set; }

        public Action EnterName { get; set; }

        //
        // Hints
        //

        private void OnMouseEnter(object sender, EventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                // Hints appear only for an existing element, and only while the current module
                // includes Design.
                if (Element != null && PmlEnvironment.AvevaModule.IsPartlyIn(AvevaModule.Design))
                    Highlighting.Hints.ReplaceWith(Element);
            });
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                // Clears the hints on leaving whether or not an element is shown.
                if (PmlEnvironment.AvevaModule.IsPartlyIn(AvevaModule.Design))
                    Highlighting.Hints.Clear();
            });
        }
    }
}
