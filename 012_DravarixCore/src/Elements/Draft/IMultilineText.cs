/*
 * Describes a block of draft text with its color, font, character height, line and character
 * spacing factors, justification and vertical alignment; its position and rotation angle come from
 * IPositionedDraftElement.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Draft
{
    public interface IMultilineText : IPositionedDraftElement
    {
        AvevaFormatString Text { get; set; }
        IndexedColor Color { get; set; }
        double CharacterHeight { get; set; }
        DraftFont Font { get; set; }
        double LineSpacingFactor { get; set; }
        double CharacterSpacingFactor { get; set; }
        TextJustification Justification { get; set; }
        MultilineVerticalAlignment Alignment { get; set; }

    }
}
