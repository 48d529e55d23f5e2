using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Internal interface for a subfitting.
    /// </summary>
    internal interface ISubfitting :
        ISubfittingLike
    {
        /// <summary>
        ///     Gets z direction (read-only).
        /// </summary>
        IDirection ZDirection { get; }
    }
}
