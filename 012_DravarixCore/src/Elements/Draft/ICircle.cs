using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Helper;
using Aveva.Core.Utilities.Collections;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     Interface for a circle element.
    /// </summary>
    public interface ICircle :
        ISimpleShapeElement
    {
        /// <summary>
        ///     Gets or sets origin code (default value is <see cref="CircleShapeAnchor.ParentOrigin" />).
        /// </summary>
        CircleShapeAnchor OriginCode { get; set; }
        
        /// <summary>
        ///     Gets or sets diameter (default value is 0.0).
        /// </summary>
        double Diameter { get; set; }
    }
}
