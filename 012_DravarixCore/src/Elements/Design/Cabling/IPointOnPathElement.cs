using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Design.Cabling
{
    /// <summary>
    ///     Interface for a point on path element.
    /// </summary>
    internal interface IPointOnPathElement : IElement
    {
        /// <summary>
        ///     Gets position (read-only).
        /// </summary>
        IPosition Position { get; }

        /// <summary>
        ///     Gets the fillet radius (read-only).
        /// </summary>
        double FilletRadius { get; }

        /// <summary>
        ///     Gets preceding point (read-only, <c>null</c>).
        /// </summary>
        IPointOnPathElement PreviousPointOrNull { get; }

        /// <summary>
        ///     Gets next point (read-only, <c>null</c>).
        /// </summary>
        IPointOnPathElement NextPointOrNull { get; }
    }
}
