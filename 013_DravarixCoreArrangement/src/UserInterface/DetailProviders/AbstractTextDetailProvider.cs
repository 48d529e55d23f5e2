using System.Drawing;
using System.Windows.Forms;

namespace Dravarix.Core.Arrangement.UserInterface.DetailProviders
{
    /// <inheritdoc cref="IDetailProvider{T}" />
    /// <summary>
    /// Abstract Detailprovider to print one line per entry. 
    /// </summary>
    /// <typeparam name="T"> Entity to be shown </typeparam>
    public abstract class AbstractTextDetailProvider<T>:IDetailProvider<T> where T : class
    {
        #region Properties
        private Control Control { get; }
        private bool FullSizeMode { get; }
        protected int LineHeight { get; }
        #endregion

        #region Construction
        protected AbstractTextDetailProvider(Control control, int lineHeight)
        {
            this.Control = control;
            // FullSizeMode is read once here; changing the combo box flag later has no effect on
            // this provider. Controls that are not a DetailedComboBox of T count as full size.
            this.FullSizeMode = (control as DetailedComboBox<T>)?.FullSizeMode ?? true;
            this.LineHeight = lineHeight;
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
        /// <inheritdoc/>
        public Size GetItemSize()
        {
            // Rows span the control's width at the time of measuring, one line high.
            return new Size(this.Control.Width, this.LineHeight);
        }
        /// <inheritdoc/>
        public void DrawItem(T obj, DrawItemEventArgs e)
        {
            var direction = TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding;
            var bounds = e.Bounds;
            var text = obj?.ToString() ?? "";
            if(obj != null)
            {
                // Only the closed combo box's edit area, with FullSizeMode off, gets the
                // single-line text; list rows get the summary.
                if (!this.FullSizeMode && (e.State & DrawItemState.ComboBoxEdit) != 0)
                {
                    text = AsOneLiner(obj);
                    direction |= TextFormatFlags.SingleLine;
                }
                else
                {
                    text = AsSummary(obj);
                }
                e.DrawFocusRectangle();
            }

            // A null item draws the empty string, since a null object has no ToString.
            TextRenderer.DrawText(e.Graphics, text, e.Font, bounds, e.ForeColor, direction);
        }
        /// <summary>
        /// Tooltips are not used
        /// </summary>
        /// <param name="obj"> entity </param>
        /// <param name="size"> drawn size </param>
        /// <returns> false </returns>
        public bool TryGetTooltipSize(T obj, out Size size)
        {
            size = Size.Empty;
            return false;
        }
        /// <summary>
        /// Not used.
        /// </summary>
        /// <param name="obj"> entity </param>
        /// <param name="e"> EventArguments </param>
        public void PrintTooltip(T obj, DrawToolTipEventArgs e)
        {
        }
        #endregion

        #endregion
    }
}
