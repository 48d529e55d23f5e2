/*
 * Layer within a view that holds a 2D position, font, purpose, visibility flag and position
 * format. It also holds a set of Default values for note text and line styling, dimension and
 * projection line styles, the dimension terminator code, and label leader and frame line styles.
 * The factories create labels, linear dimensions and notes that report this layer as their Owner.
 */
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    public interface IViewLayer : IElement
    {
        IXYPosition Position { get; set; }
        LineStyle DefaultNoteLineStyle { get; set; }
        IndexedColor DefaultNoteLineColor { get; set; }
        IndexedColor DefaultTextColor { get; set; }
        double DefaultCharacterHeight { get; set; }
        double DefaultLineSpacingFactor { get; set; }
        double DefaultCharacterSpacingFactor { get; set; }
        TextJustification DefaultTextJustification { get; set; }
        MultilineVerticalAlignment DefaultTextAlignment { get; set; }
        LineStyle DefaultDimensionLineStyle { get; set; }
        LineStyle DefaultProjectionLineStyle { get; set; }
        DimensionTerminatorCode DefaultDimensionTerminatorCode { get; set; }
        LineStyle DefaultLabelLeaderLineStyle { get; set; }
        LineStyle DefaultLabelFrameLineStyle { get; set; }
        DraftFont Font { get; set; }
        string Purpose { get; set; }
        bool Visible { get; set; }
        PositionFormat PositionFormat { get; set; }

        IGeneralLabel CreateGeneralLabel();

        ISpecialLabel CreateSpecialLabel();

        /// <summary>
        /// The direction given here can also be changed later through ILinearDimension.Direction.
        /// </summary>
        ILinearDimension CreateLinearDimension(IDirection direction);

        IViewNote CreateNote();


    }
}
