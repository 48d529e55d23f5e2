using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Interface for an oriented reference grid element.
    /// </summary>
    public interface IReferenceGrid :
        IOrientedElement
    {
        #region Properties

        /// <summary>
        ///     Gets owning grid world.
        /// </summary>
        IGridWorld Owner { get; }

        #endregion
    }
}
