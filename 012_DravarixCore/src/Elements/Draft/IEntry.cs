using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    /// Draw list entry element interface.
    /// </summary>
    public interface IEntry:
        IElement
    {
        /// <summary>
        /// Gets the owner.
        /// </summary>
        IDrawlist Owner { get; }

        /// <summary>
        /// Gets or sets Element.
        /// </summary>
        IElement IdEntry { get; set; }

        /// <summary>
        /// Gets or sets Criteria.
        /// </summary>
        ExpressionString Criteria { get; set; }
    } 
}
