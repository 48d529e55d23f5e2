using Aveva.Core.Database;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Helper
{
    /// <summary>
    ///     The role of <see cref="AbstractLabel"/>, with the members it offers.
    /// </summary>
    public interface ILabelLike : IElement
    {
        double[] LeaderLineOffsetToTextOrigin { get; set; }
        LineStyle LeaderLineStyle { get; set; }
        LineStyle FrameLineStyle { get; set; }
        IndexedColor DefaultTextColor { get; set; }
        IndexedColor LeaderLineColor { get; set; }
        IndexedColor FrameLineColor { get; set; }
    }
}
