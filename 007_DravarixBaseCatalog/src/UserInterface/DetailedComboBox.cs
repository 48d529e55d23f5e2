/*
 * Owner-drawn drop-down list whose item drawing, item size and tooltip contents all come from an
 * IDetailProvider<T>. RefillWith replaces the items, widens the drop-down to fit the widest
 * summary text, restores the selection and then runs every registered refresh action. While the
 * list is open, drawing a newly highlighted item shows a tooltip beside the drop-down; hovering
 * the closed box shows one for the selected item. The tooltip is shown with placeholder text, and
 * its Popup and Draw handlers then size and paint it from CurrentDrawnItem, falling back to
 * SelectedItem. Every event handler body is wrapped in ExceptionHandling.WarnAndIgnoreException.
 */
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using System.Windows.Forms;
using Dravarix.Base.Catalog.UserInterface.DetailProviders;

namespace Dravarix.Base.Catalog.UserInterface
{
    public class DetailedComboBox<T> : ComboBox where T : class
    {
        /// <summary>
        /// Owns the ToolTip, so the tooltip is disposed together with the control in Dispose.
        /// </summary>
        readonly IContainer components;

        [Browsable(true), DefaultValue(true)]
        public bool FullSizeMode { get; set; } = true;

        /// <summary>
        /// When false, the open drop-down shows no per-item tooltip; hovering the closed box still
        /// shows one for the selection.
        /// </summary>
        [Browsable(true), DefaultValue(true)]
        public bool ShowDropdownTooltip { get; set; } = true;

        public DetailedComboBox()
        {
            components = new Container();
            InitializeComponent();
        }

        /// <summary>
        /// Owner-drawn: its text is never displayed, and its size and contents come from
        /// DetailProvider in the Popup and Draw handlers.
        /// </summary>
        ToolTip ToolTip { get; set; }

        /// <summary>
        /// Must be set before items are measured or drawn, because the handlers call it without a
        /// null check.
        /// </summary>
        public IDetailProvider<T> DetailProvider { get; set; }
        /// <summary>
        /// Run in list order at the end of every RefillWith, after the new items and the selection
        /// are in place.
        /// </summary>
        public List<Action> RefreshActions { get; } = new List<Action>();
        /// <summary>
        /// Vertical tooltip position set on each drop-down open: 0 when the list fits below the
        /// box, or minus the list height when it does not.
        /// </summary>
        int TooltipYOffset { get; set; }

        /// <summary>
        /// The item the drop-down tooltip currently describes; ToolTipHide clears it so that the
        /// same row can trigger the tooltip again.
        /// </summary>
        T CurrentDrawnItem { get; set; }
        /// <summary>
        /// Set by the Popup handler and cleared after one paint, so the Draw handler paints once
        /// per accepted popup.
        /// </summary>
        bool NeedsShow { get; set; }

        public event EventHandler EntitySelected;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            if (WindowsFormsExtensions.InDesignMode(this))
            {
                return;
            }

            SuspendLayout();

            DrawMode = DrawMode.OwnerDrawVariable;
            DropDownStyle = ComboBoxStyle.DropDownList;
            FormattingEnabled = true;
            IntegralHeight = false;

            // Events
            DrawItem += DrawItemHandler;
            MeasureItem += MeasureItemHandler;
            DropDown += DropDownOpenHandler;
            DropDownClosed += DropDownClosedHandler;
            MouseEnter += MouseEnterHandler;
            MouseLeave += MouseLeaveHandler;
            SelectionChangeCommitted += SelectionChangeCommittedHandler;

            // ItemToolTip
            ToolTip = new ToolTip(components) { OwnerDraw = true };
            ToolTip.Draw += ToolTipDrawHandler;
            ToolTip.Popup += ToolTipPopupHandler;

            ResumeLayout(false);
        }


        /// <summary>
        /// Enabled is false for an empty array. The selection is restored only when selectedItem is
        /// among the new items (default equality); otherwise SelectedItem is not set here.
        /// </summary>
        public void RefillWith(T[] items, T selectedItem)
        {
            Items.Clear();
            Items.AddRange(items);

            AdjustDropdownWidth();

            Refresh();

            Enabled = items.Length != 0;
            if (selectedItem != null && items.Contains(selectedItem))
            {
                SelectedItem = selectedItem;
            }

            foreach (var a in RefreshActions)
            {
                a();
            }
        }

        void AdjustDropdownWidth()
        {
            var pictureWidth = (DetailProvider as AbstractPicturedDetailProvider<T>)?.PicWidth ?? 0;
            // Example: a PicWidth of 40 and a 17-pixel scroll bar give 59; with widest text 120
            // the drop-down becomes 179 pixels, or the control's Width if that is larger. Other
            // providers add no picture width, and their items are measured by ToString.
            var width = pictureWidth + 2 + SystemInformation.VerticalScrollBarWidth;

            var max = 0;
            foreach (var i in Items)
            {
                max = Math.Max(max, TextRenderer.MeasureText(
                                            text: (DetailProvider as AbstractPicturedDetailProvider<T>)?.AsSummary(i as T) ?? i.ToString(),
                                            font: Font).Width);
            }

            DropDownWidth = Math.Max(width + max, Width);
        }


        void DrawItemHandler(object sender, DrawItemEventArgs e) => ExceptionHandling.WarnAndIgnoreException(() =>
        {
            if (Enabled)
            {
                e.DrawBackground();
                e.DrawFocusRectangle();
            }

            if (e.Index >= 0 && e.Index < Items.Count && Items[e.Index] is T item)
            {
                DetailProvider.DrawItem(item, e);

                // Shows the tooltip only when the highlighted row changes, so repeated redraws of
                // the same row do not show it again; x places it 10 pixels right of the drop-down.
                if (DroppedDown && ShowDropdownTooltip && Items[e.Index] != CurrentDrawnItem && ((e.State & DrawItemState.Selected) > 0))
                {
                    CurrentDrawnItem = item;
                    // The text is only a placeholder; the Popup handler sets the size and the Draw
                    // handler paints the real contents.
                    ToolTip.Show(".", this, DropDownWidth + 10, TooltipYOffset);
                }
            }
        });


        void MeasureItemHandler(object sender, MeasureItemEventArgs e) => ExceptionHandling.WarnAndIgnoreException(() =>
        {
            var dimensions = DetailProvider.GetItemSize();
            e.ItemWidth = dimensions.Width;
            e.ItemHeight = dimensions.Height;
        });


        void DropDownOpenHandler(object sender, EventArgs e) => ExceptionHandling.WarnAndIgnoreException(() =>
        {
            ToolTipHide();
            // Caps the list at half the screen height minus 30; for example, a 1080-pixel screen
            // gives 510.
            DropDownHeight = (int)(Screen.FromControl(this).Bounds.Height / 2.0 - 30);

            // The list's real extent is 2 plus item height times count, capped; for example, 10
            // items of 20 pixels give 202. If the box bottom plus that passes the screen bottom,
            // the tooltip is moved up by the same amount.
            var height = Math.Min(DropDownHeight, 2 + DetailProvider.GetItemSize().Height * Items.Count);
            if (PointToScreen(new Point(0, 0)).Y + Height + height <= Screen.FromControl(this).Bounds.Bottom)
            {
                TooltipYOffset = 0;
            }
            else
            {
                TooltipYOffset = - height;
            }
        });


        void DropDownClosedHandler(object sender, EventArgs e) => ExceptionHandling.WarnAndIgnoreException(() =>
        {
            ToolTipHide();
        });

        void SelectionChangeCommittedHandler(object sender, EventArgs e) => ExceptionHandling.WarnAndIgnoreException(() =>
        {
            EntitySelected?.Invoke(this, new EventArgs());
        });


        void MouseEnterHandler(object sender, EventArgs e) => ExceptionHandling.WarnAndIgnoreException(() =>
        {
            if (!DroppedDown)
            {
                // Only an existing selection gets a hover tooltip, placed 30 pixels below the
                // box's top edge.
                if (SelectedIndex >= 0)
                {
                    ToolTip?.Show(".", this, 0, 30);
                }
            }
        });


        void MouseLeaveHandler(object sender, EventArgs e) => ExceptionHandling.WarnAndIgnoreException(() =>
        {
            if (!DroppedDown)
            {
                ToolTipHide();
            }
        });


        /// <summary>
        /// Clearing CurrentDrawnItem makes later tooltips fall back to SelectedItem.
        /// </summary>
        void ToolTipHide()
        {
            ToolTip?.Hide(this);
            CurrentDrawnItem = null;
        }


        void ToolTipPopupHandler(object sender, PopupEventArgs e) => ExceptionHandling.WarnAndIgnoreException(() =>
        {
            // The highlighted drop-down item takes precedence over the selection; if the provider
            // gives no size, the popup is cancelled and the tooltip state is reset.
            if (DetailProvider.TryGetTooltipSize(CurrentDrawnItem ?? SelectedItem as T, out var dim))
            {
                e.ToolTipSize = dim;
                NeedsShow = true;
            }
            else
            {
                e.Cancel = true;
                ToolTipHide();
            }
        });


        void ToolTipDrawHandler(object sender, DrawToolTipEventArgs e) => ExceptionHandling.WarnAndIgnoreException(() =>
        {
            if (!NeedsShow)
            {
                return;
            }

            if ((CurrentDrawnItem ?? SelectedItem as T) is T item)
            {
                // Fills the background with the system tooltip colour before the provider paints
                // over it.
                e.Graphics.FillRectangle(SystemBrushes.Info, e.Bounds);
                DetailProvider.PrintTooltip(item, e);
                NeedsShow = false;
            }
        });
    }
}
