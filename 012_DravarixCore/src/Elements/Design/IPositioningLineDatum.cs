using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Internal interface for a positioning line datum element.
    /// </summary>
    internal interface IPositioningLineDatum : IElement
    {
        /// <summary>
        ///     Gets owning justification Line datum.
        /// </summary>
        IJustificationLineDatum Owner { get; }

        /// <summary>
        ///     Gets or sets positioning PLine.
        /// </summary>
        /// <remarks>
        ///     <para>
        ///         This is an optional property and has no default value.
        ///     </para>
        ///     <para>
        ///         If the positioning PLine was not initially defined, then the first founded PLine in the owning section
        ///         catalogue is assigned.
        ///         If there is no positioning PLine, then this property will return <c>null</c>.
        ///     </para>
        /// </remarks>
        IPLine PositioningLine { get; set; }

        /// <summary>
        ///     Gets or sets Y direction (default value is <c>null</c>).
        /// </summary>
        /// <para>
        ///     When assigned, becomes the geometric direction of the section catalogue constructions Y axis.
        /// </para>
        IDirection YDirection { get; set; }

        #region Commands

        /// <summary>
        ///     Creates a primary Joint needed to fix the positioning line to another element.
        /// </summary>
        /// <returns>
        ///     Primary joint created.
        /// </returns>
        IPrimaryJointLike CreatePrimaryJointLikeFixing();

        /// <summary>
        ///     Creates a secondary Joint needed to fix the positioning line to another element.
        /// </summary>
        /// <returns>
        ///     Secondary joint created.
        /// </returns>
        ISecondaryJointLike CreateSecondaryJointLikeFixing();

        /// <summary>
        ///     Creates a fitting needed to fix the positioning line to another element.
        /// </summary>
        /// <returns>
        ///     Fitting created.
        /// </returns>
        IFittingLike CreateFittingLikeFixing();

        #endregion
    }
}
