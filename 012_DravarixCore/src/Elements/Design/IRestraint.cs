using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;

using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.PPoint;
using Dravarix.Core.Elements.Design.Supports;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Represents a restraint element.
    /// </summary>
    public interface IRestraint : IElement
    {
        /// <summary>
        ///     Gets function (read-only).
        /// </summary>
        string Function { get; }

        /// <summary>
        ///     Creates a hanger at the position of the restraint on the pipe and from the selected catalogue.
        /// </summary>
        /// <returns>
        ///     The hanger created.
        /// </returns>
        IHanger CreateHanger();
    }
}
