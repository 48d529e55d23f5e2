using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     Interface for a drawing element.
    /// </summary>
    public interface IDrawing :
        IElement
    {
        #region Properties

        /// <summary>
        ///     Gets owning drawing library.
        /// </summary>
        IRegistry Owner { get; }
        
        /// <summary>
        /// Gets or sets Drawing list
        /// </summary>
        IDrawlist Drawlist { get; set; }

        /// <summary>
        ///     Gets or sets font (default value is <see cref="DraftFont.S" />).
        /// </summary>
        DraftFont Font { get; set; }

        /// <summary>
        /// Gets or sets the Representation Ruleset.
        /// </summary>
        IRepresentationRuleset RepresentationRuleset { get; set; }

        /// <summary>
        /// Gets Dimension Line's Omit and Insignificant Terminator Output Code.
        /// (default value is <see cref="DimensionTerminatorCode.Both"/> )
        /// </summary>
        DimensionTerminatorCode DimensionLineTerminators { get; }

        /// <summary>
        /// Gets Leader Line's LineStyle (default is <see cref="LineStyle.Solid"/>).
        /// </summary>
        LineStyle LeaderLineStyle { get; }

        /// <summary>
        /// Gets Label Frame's LineStyle(default is <see cref="LineStyle.Solid"/>).
        /// </summary>
        LineStyle LabelFrameStyle { get; }

        /// <summary>
        /// Gets the Note's Line's LineStyle (default is <see cref="LineStyle.Solid"/>).
        /// </summary>
        LineStyle NoteLineStyle { get; }

        /// <summary>
        /// Gets Dimension Line's Linestyle (default is SPECifiedStyle) .
        /// </summary>
        LineStyle DimensionLineStyle { get;}

        /// <summary>
        /// Gets Projection Line's Linestyle (default is SPECifiedStyle) .
        /// </summary>
        LineStyle ProjectionLineStyle { get;}

        #endregion

        #region Commands

        /// <summary>
        ///     Create a sheet.
        /// </summary>
        /// <returns> Newly create sheet.</returns>
        ISheet CreateSheet();

        /// <summary>
        ///     Create a library.
        /// </summary>
        /// <returns> Newly create library.</returns>
        ILibrary CreateLibrary();
        #endregion
    }
}
