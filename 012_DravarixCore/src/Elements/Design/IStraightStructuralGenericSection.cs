using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Interface for a straight structural generic section.
    /// </summary>
    public interface IStraightStructuralGenericSection :
        ISectionLike,
        IStructuralElement,
        IAddinSectionElement
    {

        /// <summary>
        ///     Gets spine.
        /// </summary>
        ISpine Spine { get; }

        #region Commands
        /// <summary>
        ///     Create a routeable steelwork spine.
        /// </summary>
        /// <param name="start">Start position of the created spine.</param>
        /// <param name="end">End position of the created spine.</param>
        /// <param name="topDirection">Top direction of the created spine.</param>
        /// <returns>
        ///     Newly created spine.
        /// </returns>
        ISpine CreateSpine(IPosition start, IPosition end, IDirection topDirection);

        #endregion
    }
}
