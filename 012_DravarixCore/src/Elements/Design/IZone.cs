using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.Design.Supports;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Interface for an oriented zone element.
    /// </summary>
    public interface IZone : IOrientedElement
    {
        #region Commands

        /// <summary>
        ///     Creates a steelwork structure.
        /// </summary>
        /// <returns>
        ///     Structure created.
        /// </returns>
        IStructure CreateStructure();
        
        /// <summary>
        ///     Creates a pipe support component.
        /// </summary>
        /// <returns>
        ///     Pipe support component created.
        /// </returns>
        ISuppo CreateSuppo();

        /// <summary>
        ///     Creates a restraint.
        /// </summary>
        /// <returns>
        ///     Restraint created.
        /// </returns>
        IRestraint CreateRestraint();

        #endregion
    }
}
