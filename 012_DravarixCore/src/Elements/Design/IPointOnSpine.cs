using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Interface for a point on a spine.
    /// </summary>
    public interface IPointOnSpine : IElement
    {
        /// <summary>
        ///     Gets owning spine.
        /// </summary>
        ISpine Owner { get; }

        /// <summary>
        ///     Gets absolute position.
        /// </summary>
        IPosition Position { get; }

        /// <summary>
        ///     Gets or sets local position.
        /// </summary>
        /// <para>
        ///     Relative to the spine's origin.
        /// </para>
        IPosition LocalPosition { get; set; }
    }
}
