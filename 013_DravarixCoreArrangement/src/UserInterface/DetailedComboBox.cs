/*
 * Owner-draws a combo box whose rows, sizes and tooltips all come from the assigned
 * IDetailProvider. Each row draw can pop an owner-drawn tooltip beside the open list. The handlers
 * share two values: CurrentDrawnItem says which item the tooltip describes, and NeedsShow lets the
 * Draw handler paint only after Popup has sized the tip. Opening the list computes a vertical
 * offset so the tooltip lines up with where the list appears. Hover and leave show or hide the
 * selected item's tooltip while the list is closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Core.Arrangement.UserInterface.DetailProviders;
using Dravarix.Core.Exceptions;

namespace Dravarix.Core.Arrangement.UserInterface
{
    public class DetailedComboBox<T>: ComboBox where T : class
	{

		#region Properties
		public ToolTip ToolTip { get; set; }
		/// <summary>
		/// Detail providers read this in their own constructors, so it must be set before the
		/// provider is created to take effect there. When false, the closed box shows a one-liner
		/// and hover shows a tooltip.
		/// </summary>
		public bool FullSizeMode { get; set; } = true;
		/// <summary>
		/// When false, no tooltip follows the highlighted row while the list is open.
		/// </summary>
		public bool ShowDropdownTooltip { get; set; } = true;
		/// <summary>
		/// Run in order after every RefillWith, once the items and selection are in place.
		/// </summary>
		public List<Action> RefreshActions { get; } = new List<Action>();
		#endregion

		#region Constructors
		public DetailedComboBox()
        {
            this.components = new Container();
            InitializeComponent();
        }
        #endregion

        #region Events
        public event EventHandler EntitySelected;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Components

        #region Fields
        private readonly IContainer components;
        #endregion

        #region Methods
        /// <summary>
        /// OwnerDrawVariable makes the control raise MeasureItem per row, so row height comes from
        /// the provider rather than ItemHeight.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DetailedComboBox
            // 
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FormattingEnabled = true;
            this.IntegralHeight = false;
            this.DrawItem += new DrawItemEventHandler(DrawItemHandler);
            this.MeasureItem += new MeasureItemEventHandler(MeasureItemHandler);
            this.DropDown += DropDownOpenHandler;
            this.DropDownClosed += DropDownClosedHandler;
            this.MouseEnter += MouseEnterHandler;
            this.MouseLeave += MouseLeaveHandler;
            this.SelectionChangeCommitted += SelectionChangeCommittedHandler;
            //
            // ToolTips
            //
            this.ToolTip = new ToolTip(this.components);
            this.ToolTip.OwnerDraw = true;
            this.ToolTip.Draw += ToolTipDrawHandler;
            this.ToolTip.Popup += ToolTipPopupHandler;

            this.ResumeLayout(false);
        }
        /// <summary>
        /// An empty array disables the box. The selection is set only if selectedItem is non-null
        /// and found by Contains (Equals); otherwise no selection is set here.
        /// </summary>
        public void RefillWith(T[] items, T selectedItem)
        {
            Items.Clear();
            Items.AddRange(items);
            this.Refresh();
            this.Enabled = items.Length != 0;
            if (selectedItem != null && items.Contains(selectedItem))
            {
                this.SelectedItem = selectedItem;
            }
            foreach (var action in this.RefreshActions)
            {
                action();
            }
        }
        #endregion

        #endregion

        #region EventHandlers

        #region DrawingItem
        private void DrawItemHandler(object sender, DrawItemEventArgs e)
        {

            ExceptionHandling.WarnAndIgnoreException(
                () =>
                {
                    if (Enabled)
                    {
                        e.DrawBackground();
                        e.DrawFocusRectangle();
                    }

                    if (e.Index >= 0 && e.Index < Items.Count)
                    {
                        var item = Items[e.Index] as T;
                        if (item != null)
                        {
                            this.DetailProvider.DrawItem(item, e);
                            // Shows the tooltip only for a newly highlighted row while the list is
                            // open, so repeated redraws of the same row do not re-pop it. X =
                            // DropDownWidth + 10 places it right of the list. The given text is
                            // never rendered, because ToolTipDrawHandler paints the provider's
                            // content instead.
                            if (this.DroppedDown && this.ShowDropdownTooltip && Items[e.Index] != this.CurrentDrawnItem
                                && (e.State & DrawItemState.Selected) > 0)
                            {
                                this.CurrentDrawnItem = item;
                                this.ToolTip.Show(".", this, this.DropDownWidth + 10, TooltipYOffset);
                            }
                        }
                    }
                });
        }

        /// <summary>
        /// Every row gets the same size, the control's width by the provider's fixed height.
        /// </summary>
        private void MeasureItemHandler(object sender, MeasureItemEventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
                {
                    var size = DetailProvider.GetItemSize();
                    e.ItemWidth = size.Width;
                    e.ItemHeight = size.Height;
                });
        }
        #endregion

        #region DropDown
        /// <summary>
        /// 0 when the list fits below the box, otherwise minus the list height so the tooltip rises
        /// with it.
        /// </summary>
        private int TooltipYOffset { get; set; }
        private void DropDownOpenHandler(object sender, EventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(
                () =>
                    {
                        ToolTipHide();
                        // Caps the list at half the screen minus 30, e.g. 1080 high gives 510.
                        this.DropDownHeight = (int)(Screen.FromControl(this).Bounds.Height / 2.0 - 30);
                        // Example: 4 items of height 80 give 2 + 320 = 322, under the 510 cap.
                        var height = Math.Min(this.DropDownHeight, 2 + this.DetailProvider.GetItemSize().Height * Items.Count);
                        // Checks whether the box's screen top, plus its height, plus the list
                        // height still reaches no lower than the screen bottom.
                        if (this.PointToScreen(new Point(0, 0)).Y + this.Height + height <= Screen.FromControl(this).Bounds.Bottom)
                        {
                            TooltipYOffset = 0;
                        }
                        else
                        {
                            TooltipYOffset = -height;
                        }
                    });
        }
        private void DropDownClosedHandler(object sender, EventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(
                () =>
                    {
                        // Also clears CurrentDrawnItem, so reopening the list re-shows the tooltip
                        // for the first highlighted row.
                        ToolTipHide();
                    });
        }
        private void SelectionChangeCommittedHandler(object sender, EventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(
                () =>
                    {
                        // SelectionChangeCommitted fires for user choices, so setting SelectedItem
                        // in RefillWith does not raise EntitySelected.
                        EntitySelected?.Invoke(this, new EventArgs());
                    });
        }
        private void MouseEnterHandler(object sender, EventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                // Hover shows the selected item's details only in compact mode, since full-size
                // mode already draws them in the box.
                if (!this.DroppedDown && this.SelectedIndex >= 0 && !FullSizeMode)
                {
                    this.ToolTip.Show(".", this, 0, 30);
                }
            });
        }
        private void MouseLeaveHandler(object sender, EventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(
                () =>
                    {
                        // Leaves the tooltip alone while the list is open, where row highlighting
                        // controls it.
                        if (!this.DroppedDown)
                        {
                            ToolTipHide();
                        }
                    });
        }
        #endregion

        #region ToolTip
        private void ToolTipHide()
        {
            this.ToolTip.Hide(this);
            // Resetting this lets the same row trigger the tooltip again after a hide.
            CurrentDrawnItem = null;
        }
        private void ToolTipPopupHandler(object sender, PopupEventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(
                () =>
                {
                    Size size;
                    // The tooltip describes the row that was drawn, else SelectedItem; with no size
                    // the popup is cancelled.
                    if (this.DetailProvider.TryGetTooltipSize(this.CurrentDrawnItem ?? this.SelectedItem as T, out size))
                    {
                        e.ToolTipSize = size;
                        // Lets exactly one Draw event paint for this popup.
                        this.NeedsShow = true;
                    }
                    else
                    {
                        // Cancelling keeps an empty tip from appearing when the provider reports
                        // no size, as text-only providers always do.
                        e.Cancel = true;
                        ToolTipHide();
                    }
                });
        }

        /// <summary>
        /// Item described by the open-list tooltip; null means the tooltip describes SelectedItem.
        /// </summary>
        private T CurrentDrawnItem { get; set; }
        private bool NeedsShow { get; set; }
        private void ToolTipDrawHandler(object sender, DrawToolTipEventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                // Ignores Draw events not preceded by a successful Popup.
                if (!this.NeedsShow)
                {
                    return;
                }
                var item = CurrentDrawnItem ?? SelectedItem as T;
                if(item != null)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Info, e.Bounds);
                    DetailProvider.PrintTooltip(item, e);
                    // Cleared only after painting, so with no item the flag stays set for the next
                    // Draw.
                    this.NeedsShow = false;
                }
            });
        }

        #endregion

        #region DataBinding
        /// <summary>
        /// Every draw, measure and popup handler dereferences this, so assign it before items are
        /// shown.
        /// </summary>
        public IDetailProvider<T> DetailProvider { get; set; }
        #endregion

        #endregion
    }
}
