/*
 * Sets a label's default text, leader line and frame line colours to one indexed colour in a
 * single call.
 */
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Helper
{
    public static class LabelExtensions
    {
        public static void SetAllColors(this ILabelLike label, IndexedColor color)
        {
            label.DefaultTextColor = color;
            label.LeaderLineColor = color;
            label.FrameLineColor = color;
        }
        
        /// <summary>
        /// Wraps the raw index in an `IndexedColor` and delegates to the overload above.
        /// </summary>
        public static void SetAllColors(this ILabelLike label, int colorIndex)
            => SetAllColors(label, new IndexedColor(colorIndex));
    }
}
