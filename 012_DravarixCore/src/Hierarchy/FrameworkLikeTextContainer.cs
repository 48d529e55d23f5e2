/*
 * Wraps a framework-like element as a text container by rebuilding it from the same database
 * element and type, reporting its owner's catalog support if one exists, and exposing its own
 * CreateText through ITextContainer.
 */
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Hierarchy
{
    internal class FrameworkLikeTextContainer : FrameworkLike, ITextContainer
    {
        public FrameworkLikeTextContainer(IFrameworkLike element) : base(element.DbElement, element.DbElement.GetElementType()) { }

        public IAddinSupportElement? Support => CatalogConfiguration.GetSupportOrNull(Owner);

        Dravarix.Core.Elements.Design.IText? ITextContainer.CreateText() => CreateText();
    }
}
