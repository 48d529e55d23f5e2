using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     Interface for a flat plane element.
    /// </summary>
    public interface IFlatPlane :
        ISectionPlane
    {
        /// <summary>
        ///     Gets or sets anchor.
        /// </summary>
        IPosition AnchorPosition { get; set; }

        /// <summary>
        ///     Gets or sets normal direction.
        /// </summary>
        IDirection NormalDirection { get; set; }

        /// <summary>
        ///     Gets or sets plane.
        /// </summary>
        IPlane Plane { get; set; }
    }
}
