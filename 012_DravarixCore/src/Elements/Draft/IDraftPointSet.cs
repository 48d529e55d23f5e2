using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     Internal interface for a draft point set element.
    /// </summary>
    internal interface IDraftPointSet : IElement
    {
        #region Properties

        /// <summary>
        ///     Gets owning note-like.
        /// </summary>
        INoteLike Note { get; }

        #endregion
    }
}
