using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;

namespace Dravarix.Core.Hierarchy
{
    /// <summary>
    ///     Role of the elements that implement it, as its callers use it.
    /// </summary>
    public interface ITextContainer : IElement
    {
        IText CreateText();
    }
}
