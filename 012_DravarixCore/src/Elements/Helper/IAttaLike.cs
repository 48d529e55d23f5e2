/*
 * Oriented add-in attachment element that can be linked to another element through
 * ConnectedElement.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;

namespace Dravarix.Core.Elements.Helper
{
    public interface IAttaLike : IOrientedElement, IAddinAttaElement
    {
        IElement ConnectedElement { get; set; }

    }
}
