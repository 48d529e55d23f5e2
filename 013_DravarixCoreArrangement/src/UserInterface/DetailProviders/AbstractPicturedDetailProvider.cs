using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dravarix.Core.Arrangement.UserInterface.DetailProviders
{
    /// <inheritdoc cref="IDetailProvider{T}" />
    /// <summary>
    /// Base DetailProvider printing a metric and a Image.
    /// </summary>
    /// <typeparam name="T"> Entity type to be printed.</typeparam>
    public abstract class AbstractPicturedDetailProvider<T> : IDetailProvider<T> where T : class
    {
        #region Properties
        private Control Control { get; }
        private bool FullSizeMode { get; }
        protected int PicHeight { get; }
        protected int PicWidth { get; }
        protected int TooltipHeight { get; }
        protected int TooltipWidth { get; }
        #endregion

        #region Construction
        /// <summary>
        /// The tooltip size falls back to the row picture size when not given.
        /// </summary>
        protected AbstractPicturedDetailProvider(Control control, int picWidth, int picHeight, int? tooltipHeight = null, int? tooltipWidth = null)
        {
            this.Control = control;
            this.FullSizeMode = (control as DetailedComboBox<T>)?.FullSizeMode ?? true;
            this.PicWidth = picWidth;
            this.PicHeight = picHeight;
            this.TooltipWidth = tooltipWidth ?? this.PicWidth;
            this.TooltipHeight = tooltipHeight ?? this.PicHeight;
        }
        #endregion

        #region Methods

        #region IDetailProvider
        /// <summary>
        /// Retrieve a one-line representation for printing an item
        /// </summary>
        /// <param name="obj"> the item</param>
        /// <returns> a one-line representation for printing </returns>
        protected abstract string AsOneLiner(T obj);
        /// <summary>
        /// Retrieves the EntityAttributes for this entity.
        /// For details see AsSummary and AsTooltip.
        /// </summary>
        /// <param name="obj"> entity </param>
        /// <returns> attributes for entity </returns>
        protected virtual string AsSummary(T obj)
        {
            return AsOneLiner(obj);
        }
        /// <summary>
        /// List of attributes for the tooltip. Standard: AsSummary, can be rewritten
        /// </summary>
        /// <param name="obj">Entity</param>
        /// <returns>String for tooltip</returns>
        protected virtual string AsTooltip(T obj)
        {
            return AsSummary(obj);
        }
        /// <inheritdoc />
        public void DrawItem(T obj, DrawItemEventArgs e)
        {
            var direction = TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding;
            var bounds = e.Bounds;
            var text = obj?.ToString() ?? "";
            if (obj != null)
            {
                if (!this.FullSizeMode && (e.State & DrawItemState.ComboBoxEdit) != 0)
                {
                    text = AsOneLiner(obj);
                    direction |= TextFormatFlags.SingleLine;
                }
                else
                {
                    using (var image = GetPic(obj, PicHeight))
                    {
                        // The text is moved right by the picture width plus a 2-pixel gap.
                        e.Graphics.DrawImage(image, e.Bounds.Left, e.Bounds.Top, image.Size.Width, image.Size.Height);
                        bounds.X += this.PicWidth + 2;
                    }
                    text = AsSummary(obj);
                }
                e.DrawFocusRectangle();
            }

            TextRenderer.DrawText(e.Graphics, text, e.Font, bounds, e.ForeColor, direction);
        }
        /// <inheritdoc />
        public Size GetItemSize()
        {
            // Rows are only as tall as the picture, so the text has to fit within PicHeight.
            return new Size(this.Control.Width, this.PicHeight);
        }
        /// <inheritdoc />
        public void PrintTooltip(T obj, DrawToolTipEventArgs e)
        {
            using (var image = GetPic(obj, TooltipHeight))
            {
                e.Graphics.DrawImage(image, e.Bounds.Left, e.Bounds.Top, this.TooltipWidth, this.TooltipHeight);
            }
            var bounds = e.Bounds;
            // The text starts below the picture.
            bounds.Y += TooltipHeight;
            TextRenderer.DrawText(e.Graphics, AsTooltip(obj), e.Font, bounds, SystemColors.InfoText, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
        }
        /// <inheritdoc />
        public bool TryGetTooltipSize(T obj, out Size size)
        {
            var tooltipString = AsTooltip(obj);
            var sz1 = new Size(0, 0);
            if (!String.IsNullOrEmpty(tooltipString))
            {
                // The size is measured in Arial 10, which may differ from the font used to draw
                // it.
                using (var font = new Font("Arial", 10)) sz1 = TextRenderer.MeasureText(tooltipString, font);
            }
            var sz2 = new Size(0, 0);
            using (var image = GetPic(obj, TooltipHeight))
            {
                if (image != null)
                {
                    sz2 = new Size(this.TooltipWidth, this.TooltipHeight);
                }
            }
            // The picture and text are stacked: the wider sets the width, the heights add. An
            // empty text with no picture gives zero, so no tooltip.
            size = new Size(Math.Max(sz1.Width, sz2.Width), sz1.Height + sz2.Height);
            return size.Height > 0 && size.Width > 0;
        }
        #endregion

        /// <summary>
        /// Retrieve a picture of the entity to be shown.
        /// </summary>
        /// <param name="obj"> entity </param>
        /// <param name="height"> height of picture to be drawn </param>
        /// <returns> a picture of the entity </returns>
        protected abstract Image GetPic(T obj, int height);
        #endregion
    }

}
