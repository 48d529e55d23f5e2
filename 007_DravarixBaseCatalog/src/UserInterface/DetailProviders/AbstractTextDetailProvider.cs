/*
 * Draws items as plain text. The edit field of a compact combo box shows the one-liner on a single
 * line; everything else shows the summary, which defaults to the one-liner. Tooltips are never
 * offered.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Dravarix.Base.Catalog.UserInterface.DetailProviders
{
    public abstract class AbstractTextDetailProvider<T> : IDetailProvider<T> where T : class
    {
        private Control Control { get; }
        private bool FullSizeMode { get; }
        protected int LineHeight { get; }
        protected abstract string AsOneLiner(T obj);
        protected virtual string AsSummary(T obj) => AsOneLiner(obj);
        protected virtual string AsTooltip(T obj) => AsSummary(obj);

        protected AbstractTextDetailProvider(Control control, int lineHeight)
        {
            Control = control;
            // Controls other than a DetailedComboBox count as full-size, so they always show the
            // summary.
            FullSizeMode = (Control as DetailedComboBox<T>)?.FullSizeMode ?? true;
            LineHeight = lineHeight;
        }

        public Size GetItemSize()
        {
            return new Size(Control.Width, LineHeight);
        }
        
        public void DrawItem(T obj, DrawItemEventArgs e)
        {
            // NoPrefix keeps ampersands in captions literal instead of turning them into
            // mnemonics.
            var textFormat = TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding;
            var bounds = e.Bounds;

            // A null item draws as an empty string and gets no focus rectangle.
            string text = obj?.ToString() ?? "";
            if (obj != null)
            {
                // In full-size mode even the edit field shows the multi-line summary.
                if (!FullSizeMode
                    && (e.State & DrawItemState.ComboBoxEdit) != 0)
                {
                    text = AsOneLiner(obj);
                    textFormat |= TextFormatFlags.SingleLine;
                }
                else
                {
                    text = AsSummary(obj);
                }

                e.DrawFocusRectangle();
            }

            TextRenderer.DrawText(
                e.Graphics, text, e.Font, bounds, e.ForeColor, textFormat);
        }

        public bool TryGetTooltipSize(T obj, out Size size)
        {
            size = Size.Empty;
            return false;
        }

        public void PrintTooltip(T obj, DrawToolTipEventArgs e)
        {
        }
    }
}
