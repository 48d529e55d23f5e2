using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Utils;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     Interface for a drawlist element.
    /// </summary>
    public interface IDrawlist : IElement
    {
        /// <summary>
        ///     Gets owning drawlist library.
        /// </summary>
        IDrawlistLibrary Owner { get; }

        /// <summary>
        ///     Gets members (read-only).
        /// </summary>
        IEnumerable<IEntry> Members { get; }

        /// <summary>
        ///     Gets or sets function.
        /// </summary>
        string Function { get; set; }

        /// <summary>
        ///     Adds an entry to a drawlist.
        /// </summary>
        /// <param name="element"><see cref="IElement"/></param>
        /// <returns><see cref="IAddEntry"/></returns>
        IAddEntry AddEntry(IElement element);

        /// <summary>
        ///     Adds a list of entries to a drawlist.
        /// </summary>
        /// <param name="criteria"><see cref="ExpressionString"/></param>
        /// <returns><see cref="IAddEntry"/></returns>
        IAddEntry AddEntries(ExpressionString criteria);

        /// <summary>
        ///     Removes an entry from the drawlist.
        /// </summary>
        /// <param name="element"><see cref="IElement"/></param>
        /// <returns><see cref="IRemoveEntry"/></returns>
        IRemoveEntry RemoveEntry(IElement element);

        /// <summary>
        ///     Removes entries from the drawlist.
        /// </summary>
        /// <param name="criteria"><see cref="ExpressionString"/></param>
        /// <returns><see cref="IRemoveEntry"/></returns>
        IRemoveEntry RemoveEntries(ExpressionString criteria);

    }
}
