using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     Interface for an diamond element.
    /// </summary>
    public interface IDiamond :
        ISimpleShapeElement
    {
        #region Properties

        /// <summary>
        ///     Gets or sets origin code (default value is <see cref="DiamondShapeAnchor.CenterOfGravity" />).
        /// </summary>
        DiamondShapeAnchor OriginCode { get; set; }
        
        /// <summary>
        ///     Gets or sets width (default value is 0).
        /// </summary>
        double Width { get; set; }

        /// <summary>
        ///     Gets or sets height (default value is 0).
        /// </summary>
        double Height { get; set; }

        #endregion
    }
}
