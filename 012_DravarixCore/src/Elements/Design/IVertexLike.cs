using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Internal interface for a vertex-like element.
    /// </summary>
    internal interface IVertexLike : IElement
    {
        /// <summary>
        ///     Gets local position (read-only).
        /// </summary>
        IXYPosition LocalPosition { get; }

        /// <summary>
        ///     Sets position (write-only).
        /// </summary>
        IPosition Position { set; }

        /// <summary>
        ///     Gets fillet radius (read-only).
        /// </summary>
        double FilletRadius { get; }
    }
}
