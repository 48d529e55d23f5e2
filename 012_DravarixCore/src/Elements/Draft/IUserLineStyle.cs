/*
 * User-defined line style with a read-only style number, a line width and a pattern given by a
 * base name, a double array and a repeat length. It also holds decoration text with its font,
 * alignment, placement, size, repeat distance and gap, plus an alternative definition.
 */
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    /// The named values start at 1, so the enum's default value 0 matches no named member.
    /// </summary>
    public enum LineDecorationPlacement
    {
        RepeatNoAdjust = 1,
        RepeatAdjust = 2,
        RepeatQuality = 3,
        AtEnd = 4,
        AtStart = 5,
        AtStartAndEnd = 6

    }
    public interface IUserLineStyle : Helper.IDrawingElement
    {
        int StyleNumber { get; }
        double LineWidth { get; set; }
        string PatternBaseName { get; set; }
        double[] PatternDefinition { get; set; }

        double PatternRepeat { get; set; }

        IUserLineStyle AlternativeDefinition { get; set; }

        string DecorationText { get; set; }

        DraftFont DecorationFont { get; set; }

        VerticalAlignment TextDecorationAlignment { get; set; }

        LineDecorationPlacement DecorationPlacement { get; set; }

        double DecorationSize { get; set; }

        double DecorationRepeatDistance { get; set; }

        double DecorationGap { get; set; }
    }
}
