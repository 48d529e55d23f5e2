using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     Interface for a drawing library element.
    /// </summary>
    public interface ILibrary :
        IDrawingElement
    {
        #region Properties

        /// <summary>
        ///     Gets or sets font (default value is <see cref="DraftFont.S" />).
        /// </summary>
        DraftFont Font { get; set; }

        /// <summary>
        ///     Gets or sets position format (default value is <see cref="PositionFormat.PdmsFormat" />).
        /// </summary>
        PositionFormat PositionFormat { get; set; }

        #endregion

        #region Commands
        /// <summary>
        /// Create a drawlist library
        /// </summary>
        /// <returns> A newly created drawlist library.</returns>
        IDrawlistLibrary CreateDrawlistLibrary();

        /// <summary>
        /// Create a plane library
        /// </summary>
        /// <returns> A newly created plane library.</returns>
        IPlaneLibrary CreatePlaneLibrary();

        /// <summary>
        /// Create a representation library
        /// </summary>
        /// <returns> A newly created representation library.</returns>
        IRepresentationLibrary CreateRepresentationLibrary();

        #endregion
    }
}
