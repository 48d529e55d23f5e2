using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     Internal interface for a draft point element.
    /// </summary>
    /// <para>
    ///     A dimensioned point on a drawing. The position of a draft point is shared by its owning draft point sets'
    ///     geometric primitives.
    /// </para>
    internal interface IDraftPoint : IElement
    {
        #region Properties

        /// <summary>
        ///     Gets owning draft point set.
        /// </summary>
        IDraftPointSet Owner { get; }

        /// <summary>
        ///     Gets count.
        /// </summary>
        int Count { get; }

        /// <summary>
        ///     Gets or sets shared position (default is the origin if position is not initialized).
        /// </summary>
        IXYPosition SharedPosition { get; set; }

        #endregion
    }
}
