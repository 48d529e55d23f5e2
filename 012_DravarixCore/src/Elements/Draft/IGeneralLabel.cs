using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Attributes;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     Interface for a general label element.
    /// </summary>
    public interface IGeneralLabel :
        ILabelLike
    {
        #region Properties

        /// <summary>
        ///     Gets or sets angle (default value is 0).
        /// </summary>
        double Angle { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether label uses relative position (default value is <c>false</c>).
        /// </summary>
        bool UseRelativePosition { get; set; }

        /// <summary>
        ///     Gets or sets offset or position of label
        ///     (default value: <c>null</c> or <c>(0,0)</c> if <see cref="UseRelativePosition" /> is <c>true</c>).
        /// </summary>
        IXYPosition OffsetOrPosition { set;get; }

        /// <summary>
        ///     Gets owning view layer.
        /// </summary>
        IViewLayer Owner { get; }

        /// <summary>
        ///     Gets or sets labelled element.
        /// </summary>
        IAddinElement Element { get; set; }

        /// <summary>
        ///     Gets or sets PLine name.
        /// </summary>
        string PLineName { get; set; }

        /// <summary>
        ///     Gets or sets proportional distance.
        /// </summary>
        double ProportionalDistance { get; set; }

        /// <summary>
        ///     Gets or sets box gap.
        /// </summary>
        double BoxGap { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether the frame is shown.
        /// </summary>
        bool ShowFrame { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether the leader line is shown.
        /// </summary>
        bool ShowLeaderLine { get; set; }

        /// <summary>
        ///     Gets or sets text.
        /// </summary>
        AvevaFormatString Text { get; set; }

        /// <summary>
        ///     Gets or sets character height.
        /// </summary>
        double CharacterHeight { get; set; }

        /// <summary>
        ///     Gets or sets line spacing factor.
        /// </summary>
        double LineSpacingFactor { get; set; }

        /// <summary>
        ///     Gets or sets character spacing factor.
        /// </summary>
        double CharacterSpacingFactor { get; set; }

        /// <summary>
        ///     Gets or sets text justification.
        /// </summary>
        TextJustification Justification { get; set; }

        /// <summary>
        ///     Gets or sets multiline vertical alignment.
        /// </summary>
        MultilineVerticalAlignment Alignment { get; set; }

        #endregion
    }
}
