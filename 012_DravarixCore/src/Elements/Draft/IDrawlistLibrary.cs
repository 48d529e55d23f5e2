using Dravarix.Base.Addin.Elements;
using System.Collections.Generic;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     Interface for a drawlist library element.
    /// </summary>
    public interface IDrawlistLibrary : IElement
    {
        /// <summary>
        ///     Gets owning drawing library.
        /// </summary>
        ILibrary Owner { get; }

        /// <summary>
        ///     Gets members (read-only).
        /// </summary>
        IEnumerable<IDrawlist> Members { get; }

        /// <summary>
        /// Create a new drawlist inside drawlist library
        /// </summary>
        /// <returns><see cref="IDrawlist"/></returns>
        IDrawlist CreateDrawlist();
    }
}
