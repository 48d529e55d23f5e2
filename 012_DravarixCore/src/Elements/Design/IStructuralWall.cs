using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Catalog.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Specifies whether a wall face is the inside or outside.
    /// </summary>
    internal enum StructuralWallFaceSide
    {
        /// <summary>
        ///     Wall face is the inside.
        /// </summary>
        Inside,

        /// <summary>
        ///     Wall face is the outside.
        /// </summary>
        Outside
    }

    /// <summary>
    ///     Interface for a structural wall.
    /// </summary>
    public interface IStructuralWall :
        ICatalogueDefinedElement,
        IOrientedElement,
        IAddinDesignElement
    {
        #region Properties

        /// <summary>
        ///     Gets or sets start position of PPL.
        /// </summary>
        IPosition StartPosition { get; set; }

        /// <summary>
        ///     Gets or sets end position of PPL.
        /// </summary>
        IPosition EndPosition { get; set; }

        /// <summary>
        ///     Gets PLines.
        /// </summary>
        IPLines PLines { get; }

        /// <summary>
        ///     Gets inside bottom of wall (read-only).
        /// </summary>
        IPLine InsideBottomOfWall { get; }

        /// <summary>
        ///     Gets inside top of wall (read-only).
        /// </summary>
        IPLine InsideTopOfWall { get; }

        /// <summary>
        ///     Gets outside bottom of wall (read-only).
        /// </summary>
        IPLine OutsideBottomOfWall { get; }

        /// <summary>
        ///     Gets outside top of wall (read-only).
        /// </summary>
        IPLine OutsideTopOfWall { get; }

        #endregion
    }
}
